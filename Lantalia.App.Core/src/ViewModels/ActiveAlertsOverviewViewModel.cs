/*
 * View model for the active alerts screen. On construction it copies the fault list from the
 * active alert service, sets the empty-state label and publishes an analytics event. Setting
 * AllActiveAlerts recomputes HasAlerts, so the view's empty state follows the list. Close and
 * CloseView dismiss the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class ActiveAlertsOverviewViewModel : MvxViewModel
    {
        private IActiveAlertService _activeAlertService;
        private readonly IMvxMessenger _mvxMessenger;
        private List<ActiveFault> _allActiveAlerts;
        private string _noAlertsLabelTitle;
        private bool _hasAlerts;
        readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");

        public ActiveAlertsOverviewViewModel()
        {
            _activeAlertService = Mvx.Resolve<IActiveAlertService>();
            // The assignment goes through the property setter, so HasAlerts is already set from
            // this list before the null check below runs.
            AllActiveAlerts = _activeAlertService.AllActiveFaults;

            if (AllActiveAlerts == null)
            {
                HasAlerts = false;
            }
            
            NoAlertsLabelTitle = "AlertFaultsNada".Local();

            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            // Track analytics event
            _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "ActiveAlerts", "Opened", "ActiveAlertsList"));
        }

        public LanguageTextSource TextSource { get { return _textSource; } }

        /// <summary>
        /// The title is localised and upper-cased on every read.
        /// </summary>
        public string Title { get { return "ActiveFault".Local().ToUpper(); } }

        public List<ActiveFault> AllActiveAlerts {
            get { return _allActiveAlerts; }
            set {
                _allActiveAlerts = value;
                RaisePropertyChanged(() => AllActiveAlerts);
                // Convert.ToBoolean on the count is true for any nonzero count: 0 faults gives
                // false and 3 gives true. A null list also gives false.
                HasAlerts = AllActiveAlerts != null && Convert.ToBoolean(AllActiveAlerts.Count);
            }
        }

        public string NoAlertsLabelTitle {
            get { return _noAlertsLabelTitle;  }
            set {
                _noAlertsLabelTitle = value;
                RaisePropertyChanged(() => NoAlertsLabelTitle);
            }
        }

        public bool HasAlerts {
            get { return _hasAlerts; }
            set {
                _hasAlerts = value;
                RaisePropertyChanged(() => HasAlerts);
            }
        }

        public void Close()
        {
            Close(this);
        }

        public ICommand CloseView
        {
            // A new MvxCommand is built on each read, and each one closes this view model.
            get { return new MvxCommand(Close); }
        }
    }
}
