/*
 * User control for an on/off switch that can drive an ICommand. Releasing the left button over one
 * side calls Toggle, which executes Command with the new state and then stores it in IsOn.
 * Assigning Command fires OnCommandChanged. That callback moves the CanExecuteChanged subscription
 * from the old command to the new one and immediately brings IsEnabled in line with the new
 * command's CanExecute. Routed commands are executed and queried against a target element; other
 * commands use the plain ICommand methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.TestStudio.BaseUI.UI;

namespace Telerik.TestStudio.BaseUI.Controls
{
    /// <summary>
    /// Interaction logic for ToggleSwitchButton.xaml
    /// </summary>
    public partial class ToggleSwitchButton : UserControl, ICommandSource
    {
        /// <summary>
        /// Holds the delegate most recently created in AddCommand, replaced on every command
        /// change, including a change to null.
        /// </summary>
        public EventHandler CanExecuteChangedHandler;

        public ToggleSwitchButton()
        {
            string[] dependencies =
            {
                "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/Brushes.xaml",
            };
            StylesLoader.LoadStylesForNonStandalone(this, dependencies);

            InitializeComponent();

            onOffRoot.DataContext = this;
        }

        #region FIELDS

        /// <summary>
        /// Has no change callback, so setting IsOn directly does not execute Command; only Toggle
        /// does.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(ToggleSwitchButton),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Registered as "TextLabelOn", the name bindings use, even though the field is spelled
        /// differently.
        /// </summary>
        public static readonly DependencyProperty TextLableOnProperty =
            DependencyProperty.Register("TextLabelOn", typeof(string), typeof(ToggleSwitchButton),
                new UIPropertyMetadata(""));

        public static readonly DependencyProperty TextLableOffProperty =
            DependencyProperty.Register("TextLabelOff", typeof(string), typeof(ToggleSwitchButton),
                new UIPropertyMetadata(""));

        /// <summary>
        /// The change callback keeps the CanExecuteChanged subscription and IsEnabled in step with
        /// whichever command is assigned.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ToggleSwitchButton),
                new PropertyMetadata(null, new PropertyChangedCallback(OnCommandChanged)));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(ToggleSwitchButton));

        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ToggleSwitchButton));

        #endregion

        #region PROPS

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }
        public string TextLabelOn
        {
            get { return (string)GetValue(TextLableOnProperty); }
            set { SetValue(TextLableOnProperty, value); }
        }
        public string TextLabelOff
        {
            get { return (string)GetValue(TextLableOffProperty); }
            set { SetValue(TextLableOffProperty, value); }
        }
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
        #endregion

        #region public methods

        /// <summary>
        /// The command runs before IsOn is updated, so during Execute it gets the new state as its
        /// parameter while IsOn still holds the old one. CommandParameter is not used here. With no
        /// command, only IsOn changes.
        /// </summary>
        public void Toggle(bool parameter)
        {
            if (Command != null)
            {
                if (Command is RoutedCommand)
                {
                    RoutedCommand command = (Command as RoutedCommand);
                    command.Execute(parameter, this);
                }
                else
                {
                    Command.Execute(parameter);
                }
            }

            IsOn = parameter;
        }
        #endregion

        #region private methods

        private static void OnCommandChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ToggleSwitchButton control = dependencyObject as ToggleSwitchButton;
            if (control != null)
                control.HookUpCommand((ICommand)args.OldValue, (ICommand)args.NewValue);
        }
        private void HookUpCommand(ICommand oldCommand, ICommand newCommand)
        {
            if (oldCommand != null)
            {
                RemoveCommand(oldCommand);
            }
            // Called even when the new command is null, so the stored handler is still replaced.
            AddCommand(newCommand);
        }

        private void AddCommand(ICommand newCommand)
        {
            EventHandler handler = new EventHandler(this.CanExecuteChanged);
            this.CanExecuteChangedHandler = handler;
            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += CanExecuteChangedHandler;
                // Runs once right away so IsEnabled matches the new command without waiting for
                // its first event.
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
        private void RemoveCommand(ICommand oldCommand)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // one that AddCommand subscribed.
            EventHandler handler = new EventHandler(this.CanExecuteChanged);
            oldCommand.CanExecuteChanged -= handler;
        }
        /// <summary>
        /// Mirrors the command's CanExecute result into IsEnabled; a routed command is checked
        /// against CommandTarget, or this control when none is set, as Toggle runs it here.
        /// </summary>
        private void CanExecuteChanged(object sender, EventArgs e)
        {
            // With no command, IsEnabled is left as it was, so clearing Command does not re-enable
            // a disabled switch.
            if (this.Command != null)
            {
                RoutedCommand command = (this.Command as RoutedCommand);

                if (command != null)
                {
                    if (command.CanExecute(this.CommandParameter, this.CommandTarget ?? this))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
                else
                {
                    // Uses CommandParameter, not the bool that Toggle passes to Execute.
                    if (this.Command.CanExecute(this.CommandParameter))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A left-button release on the "on" side switches the control off; other buttons are
        /// ignored.
        /// </summary>
        private void OnButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.Toggle(false);
            }
        }

        /// <summary>
        /// A left-button release on the "off" side switches the control on.
        /// </summary>
        private void OffButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.Toggle(true);
            }
        }
        #endregion
    }
}
