/*
 * Day model that keeps its set points as NaSetPointViewModel items and converts them to and from
 * the base type that DayModelBase exposes.
 */
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Core.Models
{
    public class NaDayModel : DayModelBase
    {
        private List<NaSetPointViewModel> _setPoints;

        public NaDayModel()
        {
        }

        public List<NaSetPointViewModel> SetPoints
        {
            get { return _setPoints; }
            set { _setPoints = value; }
        }

        protected override List<SetPointViewModelBase> GetSetpoints()
        {
            // SetPoints must be assigned before BaseSetPoints is read, because the constructor
            // creates no list and Select on null throws.
            return SetPoints.Select(x => x as SetPointViewModelBase).ToList();
        }

        protected override void SetSetpoints(List<SetPointViewModelBase> baseSetPoints)
        {
                // The as cast yields null for any item that is not an NaSetPointViewModel, so such
                // entries become null in the list instead of throwing.
                _setPoints = baseSetPoints.Select(x => x as NaSetPointViewModel).ToList();
        }
    }
}
