/*
 * Declares creating a QuickActionViewModel for a given QuickActionType.
 */
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core
{
    public interface IQuickActionService
    {
        QuickActionViewModel CreateNewOta(QuickActionType _quickActionType);
    }
}
