/*
 * Base class for one day of a schedule, holding a name, button and deletion flags, and a list of
 * set points. Subclasses decide how the set points are stored. BaseSetPoints reads and writes
 * through the abstract GetSetpoints and SetSetpoints, so callers work with the base view-model
 * type while each subclass keeps its own typed list.
 */
using System.Collections.Generic;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Schedule;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Models
{
    public abstract class DayModelBase
    {
        protected DayModelBase()
        {
        }

        /// <summary>
        /// Each instance creates its own text source over the "localstrings" set.
        /// </summary>
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
        private List<SetPointViewModelBase> _baseSetPoints;

        public LanguageTextSource TextSource
        {
            get { return _textSource; }
        }

        public string Name { get; set; }

        public List<SetPointViewModelBase> BaseSetPoints
        {
            get
            {
                // The backing field is overwritten on every read, so the result always comes from
                // the subclass and not from an earlier assignment.
                _baseSetPoints = GetSetpoints();
                return _baseSetPoints;
            }
            set
            {
                _baseSetPoints = value;
                SetSetpoints(_baseSetPoints);
            }
        }

        public bool IsButtonActive { get; set; }

        public bool CanDelete { get; set; }

        public bool HasNoSwitchPoints { get; set; }

        protected abstract List<SetPointViewModelBase> GetSetpoints();

        protected abstract void SetSetpoints(List<SetPointViewModelBase> baseSetPoints);
    }
}
