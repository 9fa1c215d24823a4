using System;
using System.Linq.Expressions;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Models
{
    /// <summary>
    /// One toolbar entry; Value bundles type and highlight so a single binding gets both.
    /// </summary>
    public class HwToolbarItem : MvxViewModel
    {
        // caption for each toolbar item
        public string Caption { get; set; }

        // the button type of each toolbar item
        private ToolbarButtonType _buttonType;
        public ToolbarButtonType ButtonType
        {
            get { return _buttonType; }
            set
            {
                _buttonType = value;
                RaisePropertyChanged(() => ButtonType);
                // Rebuilt on every set so Value never holds a stale type; a new Tuple is made
                // because Tuple is immutable.
                Value = new Tuple<ToolbarButtonType, bool>(_buttonType, _highlighted);
            }
        }

        // highlighted can change later, so we store the state and use on RaisePropertyChanged
        private bool _highlighted;
        public bool Highlighted
        {
            get { return _highlighted; }
            set
            {
                _highlighted = value;
                RaisePropertyChanged(() => Highlighted);

                // Uses the current button type, so setting Highlighted before ButtonType gives a
                // tuple with the default type.
                Value = new Tuple<ToolbarButtonType, bool>(_buttonType, _highlighted);
            }
        }

        // the value of the item is a tuple holding the button type, and the highlighted state
        private Tuple<ToolbarButtonType, bool> _value;
        public Tuple<ToolbarButtonType, bool> Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                RaisePropertyChanged(() => Value);
            }
        }
    }
}
