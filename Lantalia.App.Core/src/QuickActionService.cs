/*
 * Creates quick-action view models for a given action type.
 */
#region

using Jallavik.Localisation;
using Lantalia.DataServices.Facades.Models.Enums;

#endregion

namespace Lantalia.App.Core
{
    public class QuickActionService : IQuickActionService
    {
        public QuickActionService()
        {
        }

        #region Methods

        /// <summary>
        /// Each new view model starts inactive with ActiveTill at 0, whatever type is passed in.
        /// </summary>
        public QuickActionViewModel CreateNewOta(QuickActionType _quickActionType)
        {
        	QuickActionViewModel _quickActionViewModel = new QuickActionViewModel(_quickActionType){ Active = false, ActiveTill = 0};
     		return _quickActionViewModel;
        }

        #endregion
    }
}
