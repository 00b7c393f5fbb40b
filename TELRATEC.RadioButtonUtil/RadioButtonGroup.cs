using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TELRATEC.RadioButtonUtil
{
	/// <summary>
	/// Carries the selection at the moment the event is raised; Index is only meaningful when
	/// IsOptionSelected is true.
	/// </summary>
	public class RadioBtnGroupEventArgs : EventArgs
	{
		private RadioButton button = null;
		private int index = 0;
		private bool isOptionSelected = false;

		private RadioBtnGroupEventArgs()
		{
		}

		public static RadioBtnGroupEventArgs CreateForNoneSelected()
		{
			return new RadioBtnGroupEventArgs();
		}

		public static RadioBtnGroupEventArgs CreateFromGroup(RadioButtonGroup group)
		{
			RadioBtnGroupEventArgs e = new RadioBtnGroupEventArgs();
			e.button = group.Current;
			if(e.button!=null)
			{
				e.index = group.CurrentIndex;
				e.isOptionSelected = true;
			}
			return e;
		}

		public RadioButton Button
		{
			get
			{
				return button;
			}
		}

		public bool IsOptionSelected
		{
			get
			{
				return isOptionSelected;
			}
		}

		public int Index
		{
			get
			{
				// Index stays 0 when nothing is selected, so it is refused rather than returned as
				// a valid position.
				if(!isOptionSelected) throw new InvalidOperationException(
					"None of the radio buttons is selected! Always check if "+
					"IsOptionSelected==false or if Button==null.");
				return index;
			}
		}
	}

	/// <summary>
	/// This class encapsulates a set of radio buttons in a sorted list, and provides utilities for easy access of the
	/// set and the selected button
	/// </summary>
	public class RadioButtonGroup
	{
		
		//while forms are loading they may raise a lot of events and
		//force our code to run. since perfomance is not the most
		//relevant to this code, we add a criticalOp var to ignore
		//these events.


		private SortedList<int, RadioButton> buttons = new SortedList<int, RadioButton>();
		private RadioButton current = null;
		private bool criticalOpInProgress = false;
		private EventHandler<RadioBtnGroupEventArgs> stateChanged;
		private EventHandler checkedChangedHandler = null;
		private EventHandler clickEventHandler = null;
		private EventHandler tabOrderChangedHandler = null;
		private EventHandler tabOrderChanged;

		public RadioButtonGroup()
		{
			checkedChangedHandler = new EventHandler(Group_CheckedChanged);
			clickEventHandler = new EventHandler(Button_Click);
			tabOrderChangedHandler = new EventHandler(Group_TabOrderChanged);
		}

		public void Add(RadioButton item)
		{
			item.Checked = false;
			//increase tabindex until we find an empty place
			while(buttons.ContainsKey(item.TabIndex)) item.TabIndex += 1;
			// The key is the TabIndex as it was when added; a later TabIndex change does not move
			// the button until Sort is called.
			buttons.Add(item.TabIndex, item);
			item.Click += clickEventHandler;
			item.CheckedChanged += checkedChangedHandler;
			item.TabIndexChanged += tabOrderChangedHandler;

			//one button must be checked at all times, so check the first one
			buttons.Values[0].Checked = true;
		}

		public void Remove(RadioButton item)
		{
			if(item==null) throw new ArgumentNullException("item");
			int i = buttons.IndexOfValue(item);
			if(i==-1) throw new ArgumentException(
				"The radio button group does not contain the specified item.");
            item.Click -= clickEventHandler;
			item.CheckedChanged -= checkedChangedHandler;
			item.TabIndexChanged -= tabOrderChangedHandler;
			buttons.RemoveAt(i);
			// Only a removed current button forces a new selection; the removed button keeps its
			// Checked state and current still refers to it until the first remaining button's
			// CheckedChanged replaces it; with no button left, nothing is selected.
			if(object.ReferenceEquals(item, current))
			{
				//the checked state has changed so well set the first one
				//to checked, since one must be checked at all times
				if(buttons.Count>0) buttons.Values[0].Checked = true;
				else
				{
					current = null;
					OnStateChanged(RadioBtnGroupEventArgs.CreateForNoneSelected());
				}
			}
		}

		public RadioButton this [int index]
		{
			get
			{
				if(index<0 || index>=buttons.Values.Count)
					throw new IndexOutOfRangeException();
				return buttons.Values[index];
			}
		}

		
		public int Count
		{
			get
			{
				return buttons.Count;
			}
		}

		private void Group_CheckedChanged(object sender, EventArgs e)
		{
			//one of the buttons of the group has changed its checked state
			RadioButton pressedButton = (RadioButton)sender;
			if(pressedButton.Checked)
			{
				//first uncheck the previously checked button
				if(current!=null && !object.ReferenceEquals(pressedButton, current)) current.Checked = false;
				//set new current button
				current = pressedButton;
				OnStateChanged(RadioBtnGroupEventArgs.CreateFromGroup(this));
			}
			else
			{
				// Only clear current when the current button itself is now unchecked and no other
				// button of the group is checked; one checked in its place reports itself, and an
				// unchecked notification from any other button leaves the selection alone.
				if(current!=null && !current.Checked && !Array.Exists(Buttons, b => b.Checked))
				{
					current = null;
					OnStateChanged(RadioBtnGroupEventArgs.CreateForNoneSelected());
				}
			}
		}

		private void Group_TabOrderChanged(object sender, EventArgs e)
		{
			OnTabOrderChanged();
		}

		private void Button_Click(object sender, EventArgs e)
		{
			RadioButton btn = (RadioButton)sender;
			//perform control
            if(!(btn.AutoCheck || btn.Checked)) btn.Checked = true;
		}

		public RadioButton Current
		{
			get
			{
				return current;
			}
		}

		/// <summary>
		/// The index of the current RadioButton in the Buttons list.
		/// </summary>
		/// <exception cref="InvalidOperationException">If the Current property is null.</exception>
		public int CurrentIndex
		{
			get
			{
				if(current==null) throw new InvalidOperationException(
					"None of the radio buttons is selected! Always check if the Current property is null.");
				// Returns the position in the sorted list, not the TabIndex; for keys 3, 5 and 9
				// with the button at key 9 current, this is 2.
				return buttons.IndexOfValue(current);
			}
		}

		public RadioButton[] Buttons
		{
			get
			{
				// Returns a copy, so changing the array never changes the group.
				RadioButton[] s = new RadioButton[buttons.Count];
				buttons.Values.CopyTo(s, 0);
				return s;
			}
		}

		public void DeselectAll()
		{
			// Unchecking current raises CheckedChanged, which clears current and reports no
			// selection.
			if(current!=null)
			{
				current.Checked = false;
			}
		}

		public event EventHandler<RadioBtnGroupEventArgs> StateChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				stateChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				stateChanged -= value;
			}
		}

		private void OnStateChanged(RadioBtnGroupEventArgs e)
		{
			if(!criticalOpInProgress)
			{
				if(stateChanged!=null) stateChanged(this, e);
			}
		}

		public event EventHandler TabOrderChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				tabOrderChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				tabOrderChanged -= value;
			}
		}

		private void OnTabOrderChanged()
		{
			if(tabOrderChanged!=null) tabOrderChanged(this, new EventArgs());
		}

		/// <summary>
		/// Sorts the RadioButtons on the group, according to the TabOrder property.
		/// </summary>
		public void Sort()
		{
			criticalOpInProgress = true;
			RadioButton selected = current;
			RadioButton[] tmp = new RadioButton[buttons.Count];
			buttons.Values.CopyTo(tmp, 0);
			// Removing each button unchecks nothing, but once a removed button was current, the
			// first remaining one is checked; criticalOpInProgress keeps those transient changes
			// from reaching StateChanged subscribers.
			foreach(RadioButton btn in tmp) Remove(btn);	//remove all the buttons
			//add them back now that the list is empty
			foreach(RadioButton btn in tmp) Add(btn);
			//Add checks the first button, so the one checked before the sort is checked again
			if(selected!=null) selected.Checked = true;
			criticalOpInProgress = false;
		}
	}
}
