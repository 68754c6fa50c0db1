/*
 * Keeps a vertical stack of popup notifiers, each made by a subclass through CreateNewNotifier,
 * which must return an object that is also a Control. Each new popup pushes the ones already shown
 * up by 20 pixels and is then added to the list. While one popup moves, the others above it shift
 * by the same step. When one hides, it leaves the list and the rest slide back down.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace NorreTra.PopUpMessage
{
	public abstract class IPopupManager
	{
		/// <summary>
		/// Open notifiers in the order they were created; a notifier leaves the list when it raises
		/// OnPopupHidden.
		/// </summary>
		private List<ITaskbarNotifier> notifiers;

		public IPopupManager() { notifiers = new List<ITaskbarNotifier>(); }

		public abstract ITaskbarNotifier CreateNewNotifier();

		public void ShowMessage(string title, string content, int timeToShow, int timeToStay, int timeToHide,
		    PopupButtons showButtons)
		{
			ShowMessage(title, content, timeToShow, timeToStay, timeToHide, showButtons, null, null);
		}

		public void ShowMessage(string title, string content, int timeToShow, int timeToStay, int timeToHide,
		    PopupButtons showButtons, ButtonClickDelegate yesButtonMethod, ButtonClickDelegate noButtonMethod)
		{
			// Makes room for the new popup by lifting every open one 20 pixels.
			for (int i = 0; i < notifiers.Count; i++)
			{
				((Control)notifiers[i]).Top -= 20;
			}

			ITaskbarNotifier newNotifier = CreateNewNotifier();
			newNotifier.OnPopupHidden += newNotifier_ReportPopHidden;
			newNotifier.OnPopupMoving += newNotifier_OnPopupMoving;
			newNotifier.YesClickedMethod = yesButtonMethod;
			newNotifier.NoClickedMethod = noButtonMethod;
			newNotifier.Show(title, content, 500, 4000, 400, showButtons);
			notifiers.Add(newNotifier);
		}

		public void ShowMessage(string title, string content, int timeToShow, int timeToStay, int timeToHide,
		    PopupButtons showButtons, ButtonClickDelegate yesButtonMethod, object yesArg, ButtonClickDelegate noButtonMethod)
		{
			for (int i = 0; i < notifiers.Count; i++)
			{
				((Control)notifiers[i]).Top -= 20;
			}

			ITaskbarNotifier newNotifier = CreateNewNotifier();
			newNotifier.OnPopupHidden += newNotifier_ReportPopHidden;
			newNotifier.OnPopupMoving += newNotifier_OnPopupMoving;
			newNotifier.YesClickedMethod = yesButtonMethod;
			newNotifier.YesArg = yesArg;
			newNotifier.NoClickedMethod = noButtonMethod;
			newNotifier.Show(title, content, 500, 4000, 400, showButtons);
			notifiers.Add(newNotifier);
		}

		/// <summary>
		/// A positive step lifts every other popup above the sender. A zero or negative step moves
		/// them down, since subtracting a negative adds; the sender itself is never above itself.
		/// </summary>
		private void newNotifier_OnPopupMoving(object sender, PopupMovingEventArgs e)
		{
			for (int i = 0; i < notifiers.Count; i++)
			{
				if (e.Step > 0)
				{
					if ((ITaskbarNotifier)sender != notifiers[i] && ((Control)sender).Top > ((Control)notifiers[i]).Top)
					{
						((Control)notifiers[i]).Top -= e.Step;
					}
				}
				else
				{
					if (((Control)sender).Top > ((Control)notifiers[i]).Top)
					{
						((Control)notifiers[i]).Top -= e.Step;
					}
				}
			}
		}

		/// <summary>
		/// Stops if the list is now empty, or if the oldest popup already sits at the base
		/// position. For example, a working-area bottom of 1040 and MaxHeight 100 give a base of
		/// 915. Otherwise each popup above the hidden one drops 20 pixels.
		/// </summary>
		private void newNotifier_ReportPopHidden(object sender, EventArgs e)
		{
			notifiers.Remove((ITaskbarNotifier)sender);

			if (notifiers.Count == 0)
				return;

			Rectangle r;
			int startPosition = 0;
			r = Screen.GetWorkingArea((Control)notifiers[0]);
			startPosition = r.Bottom - (25 + notifiers[0].MaxHeight);

			if (((Control)notifiers[0]).Top == startPosition)
				return;

			for (int i = 0; i < notifiers.Count; i++)
			{
				if (((Control)notifiers[i]).Top < ((Control)sender).Top)
				{
					((Control)notifiers[i]).Top += 20;
				}
			}
		}
	}
}
