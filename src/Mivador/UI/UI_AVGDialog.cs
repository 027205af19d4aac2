/*
 * Runs a visual-novel style dialog panel. Init or InitFromPortrait fills each character from hero
 * save data or portrait data, puts it in the left or right portrait list, and shows the first
 * entry. NextDialog then steps through Dialog.ListContents once per left-click release or Space
 * press, and moves the active portrait to the speaker. After the last entry, EndDialog hides
 * GORoot, sends the closed state and runs the stored end callback once. CurrentDialogIdx, Dialog
 * and ActionOnDialogEnd are the state these calls share.
 */
using System;
using Mivador.Campaign;
using UnityEngine;

namespace Mivador.UI
{
	public class UI_AVGDialog : CurrentBaseT<UI_AVGDialog>
	{
		public AVGDialog TestDialog;

		public GameObject GORoot;

		public UI_AVGPortrait ListPortraitLeft;

		public UI_AVGPortrait ListPortraitRight;

		public Action ActionOnDialogEnd;

		/// <summary>
		/// Backing field for CurrentActivePortrait. Its setter is what keeps just one tracked
		/// portrait switched on.
		/// </summary>
		private UI_AVGPortraitItem _CurrentActivePortrait;

		/// <summary>
		/// Index into Dialog.ListContents of the entry being shown. It is set to -1 before the
		/// first NextDialog, so the first increment lands on 0.
		/// </summary>
		private int CurrentDialogIdx;

		private AVGDialogItem Dialog;

		public void TestLoadDialog()
		{
			// Test entry point. It uses the first hero of the current save slot as the player side
			// and has no end callback.
			Init(TestDialog.Item, null, Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[0]);
		}

		public UI_AVGPortraitItem CurrentActivePortrait
		{
			get
			{
				return _CurrentActivePortrait;
			}
			// Turns the previous portrait off before turning the new one on. Assigning the same
			// portrait again turns it off and then back on, and assigning null leaves no portrait
			// active.
			set
			{
				if (_CurrentActivePortrait != null)
				{
					_CurrentActivePortrait.SetPortraitActive(active: false);
				}
				_CurrentActivePortrait = value;
				if (_CurrentActivePortrait != null)
				{
					_CurrentActivePortrait.SetPortraitActive(active: true);
				}
			}
		}

		protected void Awake()
		{
			// GORoot falls back to this object when none is assigned. EndDialog then starts the
			// panel hidden, with the closed state already broadcast.
			base.Awake();
			if (GORoot == null)
			{
				GORoot = base.gameObject;
			}
			EndDialog();
		}

		public void Init(AVGDialogItem dialog, Action onDialogEnd, HeroSaveData heroPlayer = null, HeroSaveData heroEnemy = null)
		{
			GORoot.SetActive(value: true);
			Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null);
			Share<MessageCenter>.shared.SendMessage("WM.UI.AVG.STAT", true);
			Dialog = dialog;
			// Set to -1 because NextDialog increments before reading, so the first call shows
			// entry 0.
			CurrentDialogIdx = -1;
			ListPortraitLeft.ClearPortrait();
			ListPortraitRight.ClearPortrait();
			if (dialog != null)
			{
				foreach (AVGDialogCharacter listCharacter in dialog.ListCharacter)
				{
					switch (listCharacter.CharacterType)
					{
					// FriendTroop and EnemyTroop characters take their data from the matching hero
					// only when one is given; otherwise they keep what they already hold. Custom
					// characters call their own Init, and other types are left alone.
					case AVGDialogCharacter.EnumCharacterType.FriendTroop:
						if (heroPlayer != null)
						{
							listCharacter.LoadFromHero(heroPlayer);
						}
						break;
					case AVGDialogCharacter.EnumCharacterType.EnemyTroop:
						if (heroEnemy != null)
						{
							listCharacter.LoadFromHero(heroEnemy);
						}
						break;
					case AVGDialogCharacter.EnumCharacterType.Custom:
						listCharacter.Init();
						break;
					}
					if (listCharacter.IsLeftSide)
					{
						ListPortraitLeft.AddPortrait(listCharacter);
					}
					else
					{
						ListPortraitRight.AddPortrait(listCharacter);
					}
				}
			}
			// The callback is stored before NextDialog because a dialog with no contents ends
			// inside that call, and EndDialog must find the callback to run it.
			ActionOnDialogEnd = onDialogEnd;
			NextDialog();
		}

		/// <summary>
		/// Same flow as Init, but troop characters load from PortraitData instead of HeroSaveData.
		/// </summary>
		public void InitFromPortrait(AVGDialogItem dialog, Action onDialogEnd, PortraitData portraitPlayer = null, PortraitData portraitEnemy = null)
		{
			GORoot.SetActive(value: true);
			Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null);
			Share<MessageCenter>.shared.SendMessage("WM.UI.AVG.STAT", true);
			Dialog = dialog;
			CurrentDialogIdx = -1;
			ListPortraitLeft.ClearPortrait();
			ListPortraitRight.ClearPortrait();
			if (dialog != null)
			{
				foreach (AVGDialogCharacter listCharacter in dialog.ListCharacter)
				{
					switch (listCharacter.CharacterType)
					{
					case AVGDialogCharacter.EnumCharacterType.FriendTroop:
						if (portraitPlayer != null)
						{
							listCharacter.LoadFromPortrait(portraitPlayer);
						}
						break;
					case AVGDialogCharacter.EnumCharacterType.EnemyTroop:
						if (portraitEnemy != null)
						{
							listCharacter.LoadFromPortrait(portraitEnemy);
						}
						break;
					case AVGDialogCharacter.EnumCharacterType.Custom:
						listCharacter.Init();
						break;
					}
					if (listCharacter.IsLeftSide)
					{
						ListPortraitLeft.AddPortrait(listCharacter);
					}
					else
					{
						ListPortraitRight.AddPortrait(listCharacter);
					}
				}
			}
			ActionOnDialogEnd = onDialogEnd;
			NextDialog();
		}

		public void NextDialog()
		{
			// While the text area reports Processing, the call only sets Skip and returns, so the
			// index does not move on this press.
			if (UI_AVGTextarea.Processing)
			{
				UI_AVGTextarea.Skip = true;
				return;
			}
			CurrentDialogIdx++;
			// Example with 3 entries: the Init call shows 0, two presses show 1 and 2, and the
			// third press makes the index 3, which is not below 3, so the dialog ends.
			if (CurrentDialogIdx >= Dialog.ListContents.Count)
			{
				EndDialog();
				return;
			}
			AVGDialogContent aVGDialogContent = Dialog.ListContents[CurrentDialogIdx];
			UI_AVGPortraitItem uI_AVGPortraitItem = GetPortrait(aVGDialogContent.Character);
			// A speaker with no matching portrait sets the active portrait to null, so no portrait
			// stays highlighted.
			CurrentActivePortrait = uI_AVGPortraitItem;
			if (uI_AVGPortraitItem != null)
			{
				uI_AVGPortraitItem.SetDialog(aVGDialogContent);
			}
			if (aVGDialogContent.AutoNext)
			{
				// AutoNext entries chain straight into the next entry within the same call, still
				// subject to the Processing check at the top.
				NextDialog();
			}
		}

		protected void Update()
		{
			// Unity calls Update only while this component is enabled and its object is active.
			if (Input.GetMouseButtonUp(0) || Input.GetKeyDown(KeyCode.Space))
			{
				NextDialog();
			}
		}

		public void EndDialog()
		{
			// The callback is captured and cleared before anything else. A callback that opens a
			// new dialog therefore keeps its own new callback, and a second EndDialog call does
			// not run the old one again.
			Action actionOnDialogEnd = ActionOnDialogEnd;
			ActionOnDialogEnd = null;
			GORoot.SetActive(value: false);
			Share<MessageCenter>.shared.SendMessage("WM.UI.AVG.STAT", false);
			actionOnDialogEnd?.Invoke();
		}

		public UI_AVGPortraitItem GetPortrait(string cid)
		{
			// The left list is searched first, so a cid found on both sides resolves to the left
			// portrait. A cid that neither side knows returns null.
			UI_AVGPortraitItem portrait = ListPortraitLeft.GetPortrait(cid);
			if (portrait != null)
			{
				return portrait;
			}
			portrait = ListPortraitRight.GetPortrait(cid);
			if (portrait != null)
			{
				return portrait;
			}
			return null;
		}
	}
}
