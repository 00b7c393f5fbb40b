using System;
using System.Collections.Generic;
using System.Windows.Forms; //for RadioButton
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using TELRATEC.RadioButtonUtil.Design; //for RadioButtonContainerDesigner association

using TELRATEC.RadioButtonUtil; //for RadioButtonGroup

namespace TELRATEC.RadioButtonUtil
{
    /// <summary>
    /// Applies RadioButtonContainerDesigner at design time, which unchecks all buttons and checks
    /// the one with the lowest TabIndex after a drop or a tab order change.
    /// </summary>
    [Designer(typeof(RadioButtonContainerDesigner))] //Custom designer that ensures that we have at least one radio button checked  
    public class RadioButtonContainer : UserControl
    {     
        /// <summary>
        /// Holds only the RadioButton children. OnControlAdded and OnControlRemoved keep it in step
        /// with Controls, so other child controls are never part of it.
        /// </summary>
        private RadioButtonGroup internalGroup = new RadioButtonGroup();       
        /// <summary>
        /// Stays 0 until set. OnLoad checks it only when the group holds that index.
        /// </summary>
        private int defaultOptionIndex = 0;
        private System.ComponentModel.IContainer components = null;
        
        #region events
        public event EventHandler TabOrderChanged;
        private void OnTabOrderChanged() 
        {
            if (TabOrderChanged != null)
                TabOrderChanged(this, new EventArgs());
        }

        public event EventHandler<RadioBtnContainerEventArgs> StateChanged;
        private void OnStateChanged()
        {
            if (StateChanged != null)
            {                
                // The args are built from the container's current state, not from the group's
                // event args, so Button can be null if nothing is checked.
                StateChanged(this, RadioBtnContainerEventArgs.CreateFromContainer(this));
            }
        }
        #endregion
        #region construction / destruction 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Creates a new container for radio buttons
        /// </summary>
        public RadioButtonContainer()
        {
            // Runs before the group events are hooked, so nothing raised during
            // InitializeComponent reaches the handlers.
            InitializeComponent();

            //hook events
            internalGroup.TabOrderChanged += new EventHandler(internalGroup_TabOrderChanged);
            internalGroup.StateChanged += new EventHandler<RadioBtnGroupEventArgs>(internalGroup_StateChanged);
        }
                
        /// <summary>
        /// Clean the resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region event handlers
        /// <summary>
        /// A radio button in the group had changed state.
        /// </summary>        
        void internalGroup_StateChanged(object sender, RadioBtnGroupEventArgs e)
        {
            OnStateChanged();
        }

        /// <summary>
        /// Ensure that the container regeneraters its own tab order indexes properly
        /// </summary>        
        void internalGroup_TabOrderChanged(object sender, EventArgs e)
        {
            OnTabOrderChanged();
        }
        #endregion
        #region control event overrides        
        //register for the initial loading, so that we'll have our buttons always sorted initially
        protected override void OnLoad(EventArgs e)
        {
            //sort the items in the group so that they are properly ordered
            if (internalGroup.Count > 1)
                internalGroup.Sort();

            //ensure that the default button is checked
            if (defaultOptionIndex < internalGroup.Count)
                internalGroup[defaultOptionIndex].Checked = true;            
            // The sort and default check run before base.OnLoad, so Load handlers already see the
            // ordered group and the checked default.
            base.OnLoad(e);
        }
        //when control gets added/removed we add/remove the control to/from our group
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Base runs first so the control is already in Controls before it joins the group.
            // Non-radio children are ignored.
            base.OnControlAdded(e);
            RadioButton selButton = e.Control as RadioButton;
            if (selButton != null) //handle only radio buttons
                internalGroup.Add(selButton);            
        }
        protected override void OnControlRemoved(ControlEventArgs e)
        {            
            // Non-radio children were never added to the group, so only radio buttons are removed
            // from it.
            base.OnControlRemoved(e);
            RadioButton selButton = e.Control as RadioButton;
            if (selButton != null) //handle only radio buttons
                internalGroup.Remove(selButton);
        }
        #endregion
        #region properties exposed to the public
        /// <summary>
        /// radio buttons as array
        /// </summary>
        public RadioButton[] RadioButtons
        {
            // Exposes the group's Buttons in the group's order, which is tab order only after Sort
            // or OnLoad.
            get { return internalGroup.Buttons; }
        }

        /// <summary>
        /// currently selected option
        /// </summary>
        public RadioButton CurrentOption
        {
            get { return internalGroup.Current; }
        }
        
        /// <summary>
        /// current selected index
        /// </summary>
        public int CurrentOptionIndex
        {
            // Reported by the group and only meaningful while IsOptionSelected is true.
            get { return internalGroup.CurrentIndex; }
        }

        /// <summary>
        /// was any of the options selected
        /// </summary>
        public bool IsOptionSelected
        {
            get { return internalGroup.Current != null; }
        }

        /// <summary>
        /// radio buttons count
        /// </summary>
        public int RadioButtonCount
        {
            get { return internalGroup.Count; }
        }

        /// <summary>
        /// Radio button at its particular index
        /// </summary>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public RadioButton GetRadioButtonAt(int index)
        {
            // Checks the range here so callers get a message with the valid bounds, e.g. index 5
            // with 3 buttons reports max 2.
            if (index < 0 || index >= internalGroup.Count)
                throw new IndexOutOfRangeException("Current: " + index + ", min: 0, max: " + (internalGroup.Count - 1));
            else
                return internalGroup[index];
        }

        /// <summary>
        /// Zero based index of the default option - the one which will be checked when when container loads
        /// </summary>
        public int DefaultOptionIndex
        {
            get { return defaultOptionIndex; }
            set 
            {
                // An empty group accepts any non-negative value, so a value set before the buttons
                // are added, as the designer's generated code may do, is not rejected. It is
                // checked against Count only once buttons exist, e.g. 2 fails with two buttons,
                // whose valid range is 0 to 1.
                if (value < 0 || internalGroup.Count > 0 && value >= internalGroup.Count)
                    throw new IndexOutOfRangeException();

                defaultOptionIndex = value;
            }
        }
        #endregion
        #region exposed methods
        /// <summary>
        /// removes a mark from all radio buttons included in the container
        /// </summary>
        public void DeselectAllOptions()
        {
            internalGroup.DeselectAll();
        }

        /// <summary>
        /// sorts controls by their tab orders
        /// </summary>
        public void Sort()
        {
            // Unlike OnLoad, this calls Sort even when the group has zero or one button.
            internalGroup.Sort();
        }
        #endregion
        #region internal property exposure
        /// <summary>
        /// internal radio button group
        /// </summary>
        internal RadioButtonGroup InternalGroup
        {
            // Internal so the designer in the Design namespace of the same assembly can reach the
            // group directly.
            get { return internalGroup; }
        }
        #endregion
    }

    /// <summary>
    /// event args which will be raised to the user if a radio button is checked
    /// </summary>
    public class RadioBtnContainerEventArgs : EventArgs
    {
        private RadioButton button = null;
        private int index = 0;
        private bool isOptionSelected = false;

        /// <summary>
        /// Private so instances come only from the factory methods, which set the fields together.
        /// </summary>
        private RadioBtnContainerEventArgs() { }

        /// <summary>
        /// All fields keep their defaults: Button null, IsOptionSelected false, and Index throws.
        /// </summary>
        public static RadioBtnContainerEventArgs CreateForNoneSelected()
        {
            return new RadioBtnContainerEventArgs();
        }

        public static RadioBtnContainerEventArgs CreateFromContainer(RadioButtonContainer parent)
        {
            RadioBtnContainerEventArgs instance = new RadioBtnContainerEventArgs();

            // CurrentOption is null when no button in the group is checked.
            instance.button = parent.CurrentOption; //how did you get here? if you haven't checked some of the RadioButton instances!?
            if (instance.button != null) //just to ensure - shold assert
            {
                // Index and the selected flag are set only together with a non-null button, so
                // Index never returns a stale 0 for an empty selection.
                instance.index = parent.CurrentOptionIndex;
                instance.isOptionSelected = true;
            }
            return instance;
        }

        #region public properties
        /// <summary>
        /// the button which triggered the event to the container
        /// </summary>
        public RadioButton Button
        {
            get { return button; }
        }

        /// <summary>
        /// was any of the radio buttons within the container selected
        /// </summary>
        public bool IsOptionSelected
        {
            get { return isOptionSelected; }
        }

        /// <summary>
        /// Zero based index of the selected radio button
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// When IsOptionSelected == false
        /// </exception>        
        public int Index
        {
            get 
            {
                // Throws instead of returning 0, because 0 would be indistinguishable from a real
                // first option.
                if (!isOptionSelected) throw new InvalidOperationException("None of the radio buttons is selected! Always check if IsOptionSelected==false or if Button==null.");
                return index;
            }
        }
        #endregion
    }
}
