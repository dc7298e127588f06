/*
 * Shows a file's items as source and target text in a scrolling data grid and runs find and
 * replace over the target text. Handlers registered on load react to named messages (scroll, find
 * next, replace, replace all, clear). They route through QueryNext, which picks the next item
 * whose Target contains the find text, scrolls to it and repaints the highlights. All matches in
 * the target rich text boxes are painted purple and the current one red. Only boxes currently
 * loaded sit in VRiches, so highlighting reaches just those; each box adds itself as it loads.
 * Search position lives across calls in VLastSearchIndex, SameIndex and the IsSameRich,
 * IsCenterSameRich, IsRealSameRich and IsLast flags.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.EntityModels;
using Client.EntityModels.Login;
using Client.Modules.Components.ViewModels;
using Client.Service;
using Client.Service.LocalService;
using Client.Service.StaticService;
using Core.ClientService;
using Core.ClientService.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Client.Modules.Components.Views
{
	public partial class FileDetails : UserControl
	{
		/// <summary>
		/// Created in filedatagrid_Loaded and disposed on Unloaded.
		/// </summary>
		private IDisposable scrollChanged;
		/// <summary>
		/// Throttled export button subscription, created in FileDetails_Loaded and disposed on
		/// Unloaded.
		/// </summary>
		private IDisposable exportBtnClicked;
		/// <summary>
		/// Index of the item holding the current match, also used as a Skip count.
		/// Skip(VLastSearchIndex) starts just after that item when Index equals list position plus
		/// one.
		/// </summary>
		private int VLastSearchIndex;
		/// <summary>
		/// Set by a single replace and cleared after the next successful find; while set, QueryNext
		/// does not step SameIndex through the IsCenterSameRich branch.
		/// </summary>
		private bool isreplace;
		/// <summary>
		/// Set when a replace brings SameIndex to 0; makes VQuery wrap an out-of-range SameIndex to
		/// the first match instead of the last.
		/// </summary>
		private bool IsFirst;
		/// <summary>
		/// True while the current item still has matches after the selected one, so QueryNext stays
		/// in that item.
		/// </summary>
		private bool IsSameRich;
		/// <summary>
		/// Position of the selected match among the matches of the current rich text box.
		/// </summary>
		private int SameIndex;
		/// <summary>
		/// True when the current item is the last one containing the find text, so the next
		/// QueryNext wraps to the first item.
		/// </summary>
		private bool IsLast;
		/// <summary>
		/// True when the selected match was the last of several in its item; the next QueryNext
		/// resets SameIndex and searches again.
		/// </summary>
		private bool IsRealSameRich;
		/// <summary>
		/// True when a match before the last of several is selected; the next QueryNext increments
		/// SameIndex and stays in the item.
		/// </summary>
		private bool IsCenterSameRich;
		/// <summary>
		/// Rich text box last passed to VQuery; a single replace edits this box.
		/// </summary>
		private RichTextBox currentRich;
		private bool iscommit;
		/// <summary>
		/// Selected match; null means nothing is selected, so ReplaceVirtual searches first.
		/// </summary>
		private TextRange CurrentTextRange;
		/// <summary>
		/// Cursor into textRanges for Query and SetSelection.
		/// </summary>
		private int I;

		public FileDetails()
		{
			InitializeComponent();
			Loaded += FileDetails_Loaded;
			Unloaded += FileDetails_Unloaded;
		}

		/// <summary>
		/// Disposes both Rx subscriptions so a later Loaded does not stack a second set on top of
		/// them.
		/// </summary>
		private void FileDetails_Unloaded(object sender, RoutedEventArgs e)
		{
			scrollChanged?.Dispose();
			exportBtnClicked?.Dispose();
			this.MessageViewModel.UnLoadedAction();
		}

		private MemoriesAndFilesViewModel ViewModel { get; set; }

		private ViewModelBase MessageViewModel { get; set; }
		/// <summary>
		/// The view model comes from the DataContext of the element named file. A new ViewModelBase
		/// per load keys every message registration below.
		/// </summary>
		private void FileDetails_Loaded(object sender, RoutedEventArgs e)
		{
			ViewModel = this.file.DataContext as MemoriesAndFilesViewModel;
			MessageViewModel = new ViewModelBase();
			// The payload is parsed through ToString, so a non-numeric payload throws
			// FormatException.
			MessageReceiver.MessageReceive(MessageViewModel, "ToFileLine", obj =>
			{
				ToFileItemsLine(int.Parse(obj.ToString()), true);
			});
			// After an edit is committed, drops all highlighting and switches the item back to
			// display mode. The search reruns with ischange true, restarting from the scroll
			// position, and the view then scrolls back to the edited item.
			MessageReceiver.MessageReceive(MessageViewModel, "CommitSaveFileItem", Arg =>
			{
				var varFileItem = Arg as MFModel;
				CurrentTextRange?.ClearAllProperties();
				VTTextRanges?.ForEach(t =>
				{
					t.ClearAllProperties();
				});
				varFileItem.IsRightShowEdit = false;
				varFileItem.IsRightShowDisplay = true;
				QueryNext(true);
				ToFileItemsLine(varFileItem.Index - 1, true);
			});

			// ClearReplace wipes FindText, so the text is copied and restored. ClearReplace also
			// zeroes VLastSearchIndex and SameIndex and clears IsSameRich, so QueryNext then
			// searches from the first item.
			MessageReceiver.MessageReceive(MessageViewModel, "ScrollToTop", Arg =>
			{
				ToFileItemsLine(0, true);
				if (string.IsNullOrEmpty(CacheService.Current.FindText))
				{
					return;
				}
				var str = CacheService.Current.FindText.Clone().ToString();
				ClearReplace();
				CacheService.Current.FindText = str;
				QueryNext();
			});
			// Replaces only the selected match. With nothing selected but matches present, it
			// finds one and re-raises ReplaceVirtual so the replace runs against the range just
			// selected.
			MessageReceiver.MessageReceive(MessageViewModel, "ReplaceVirtual", async Arg =>
			{
				if (CurrentTextRange == null)
				{
					if (CheckRangeExist())
					{
						QueryNext();
						MessageBase.Notify("ReplaceVirtual", "");
						return;
					}
					MessageBase.Info(LanguageManager.Lang.StringMsg_NoMatch);
					return;
				}
				// Keeps the following QueryNext from skipping ahead within the same item.
				isreplace = true;
				var rich = this.currentRich;
				var trange = this.CurrentTextRange;
				var varFileItem = rich.DataContext as MFModel;
				// Setting Text edits the box's document in place, and a null ReplaceText deletes
				// the match. The whole document text is then read back.
				trange.Text = CacheService.Current.ReplaceText == null ? "" : CacheService.Current.ReplaceText;
				// Strips the line break TextRange.Text appends after the paragraph; for example
				// "abc\r\n" loses '\n' and then '\r', leaving "abc".
				var target = new TextRange(rich.Document.ContentStart, rich.Document.ContentEnd).Text.TrimEnd('\n').TrimEnd('\r');
				UpdateFileItem item = new UpdateFileItem { Id = varFileItem.Id, TgtContent = target };
				// The new text is saved before the view and the local lists are updated.
				await ViewModel.SaveFileItemAction(new List<UpdateFileItem> { item });
				// Rebuilding the document as one plain run drops every highlight and makes
				// previously held ranges of this box stale.
				rich.Document.Blocks.Clear();
				SetRich(target, rich);
				trange.ClearAllProperties();
				(rich.DataContext as MFModel).Target = target;
				// First throws if the clone list has no item with this Id.
				ViewModel.MainListsFileClone.First(T => T.Id == varFileItem.Id).Target = target;
				// Steps SameIndex back by one without going below 0. Reaching 0 sets IsFirst, so
				// VQuery wraps to the first match if the index runs past the end.
				if (SameIndex >= 1)
				{
					SameIndex--;
				}
				if (SameIndex == 0)
				{
					IsFirst = true;
				}
				QueryNext();
			});

			// Needs both texts non-empty, so unlike a single replace, an empty replacement does
			// nothing here.
			MessageReceiver.MessageReceive(MessageViewModel, "ReplaceAllVirtual", async Arg =>
			{
				if (string.IsNullOrEmpty(CacheService.Current.FindText) || string.IsNullOrEmpty(CacheService.Current.ReplaceText))
				{
					return;
				}
				// Collects only items whose Target contains the find text, with plain
				// String.Replace applied; for example "a-b-a" with a to x becomes "x-b-x".
				List<UpdateFileItem> targetText = ViewModel.MainListsFile.ToList().FindAll(item => item.Target.Contains(CacheService.Current.FindText)).ToList().Select(it => new UpdateFileItem { Id = it.Id, TgtContent = it.Target.Replace(CacheService.Current.FindText, CacheService.Current.ReplaceText) }).ToList();
				if (targetText.Count == 0)
				{
					MessageBase.Info(LanguageManager.Lang.StringMsg_NoMatch);
					return;
				}
				// Saves all changes in one batch, then applies the same replacement to both local
				// lists so they match what was saved.
				await ViewModel.SaveFileItemAction(targetText);
				CurrentTextRange?.ClearAllProperties();
				VTTextRanges?.ForEach(t =>
				{
					t.ClearAllProperties();
				});
				ViewModel.MainListsFile.ToList().ForEach(IT =>
				{
					IT.Target = IT.Target.Replace(CacheService.Current.FindText, CacheService.Current.ReplaceText);
				});
				ViewModel.MainListsFileClone.ForEach(IT => IT.Target = IT.Target.Replace(CacheService.Current.FindText, CacheService.Current.ReplaceText));

				// Only boxes currently in VRiches are rebuilt from their updated Target.
				VRiches.ForEach(rich =>
				{
					rich.Document.Blocks.Clear();
					SetRich((rich.DataContext as MFModel).Target, rich);
				});
				MessageBase.Info(LanguageManager.Lang.StringMsg_ReplaceAllSuccessed);
			});

			MessageReceiver.MessageReceive(MessageViewModel, "NextFindVirtual", Arg =>
			{
				if (CheckRangeExist())
				{
					QueryNext();
					return;
				}
				MessageBase.Info(LanguageManager.Lang.StringMsg_NoMatch);
			});
			// Empties the find text, so QueryNext fails CheckRangeExist and all highlighting is
			// removed.
			MessageReceiver.MessageReceive(MessageViewModel, "ClearReplace", Arg =>
			{
				CurrentTextRange = null;
				ClearReplace();
				QueryNext();
			});
			// Keeps the find text but resets the position, so QueryNext restarts from the first
			// item.
			MessageReceiver.MessageReceive(MessageViewModel, "Clear2Replace", Arg =>
			{
				ClearReplace(false);
				QueryNext();
			});


			// Throttle collapses rapid clicks into one export after 0.2 seconds of quiet.
			// ObserveOn uses the context captured here on the UI thread, and the selected
			// IsPressed value is ignored.
			exportBtnClicked = Observable.FromEventPattern<RoutedEventArgs>(exportFIBtn, "Click").Select(evt => exportFIBtn.IsPressed).Throttle(TimeSpan.FromSeconds(0.2)).ObserveOn(SynchronizationContext.Current).Subscribe(t =>
			{
				ExportSingleFile(CacheService.Current.FileLib.ID);
			});
		}

		/// <summary>
		/// CanExportFileItmes is cleared before the command runs, so repeat calls return early
		/// until it is set true again.
		/// </summary>
		public void ExportSingleFile(object id)
		{
			if (!ViewModel.CanExportFileItmes)
			{
				return;
			};
			ViewModel.CanExportFileItmes = false;
			ViewModel.ExportFileItemsCommand.Execute(id);
		}

		/// <summary>
		/// True only when FindText is non-empty and some item's Target contains it. Otherwise it
		/// also strips and forgets every purple highlight.
		/// </summary>
		private bool CheckRangeExist()
		{
			if (string.IsNullOrEmpty(CacheService.Current.FindText) || !ViewModel.MainListsFile.Skip(0).Any(T => T.Target.Contains(CacheService.Current.FindText)))
			{
				VTTextRanges.ForEach(t =>
				{
					t.ClearAllProperties();
				});
				VTTextRanges.Clear();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Resets the search position and rebuilds every loaded box from its model's Target, which
		/// removes all highlight formatting. Pass false to keep FindText.
		/// </summary>
		private void ClearReplace(bool clearText = true)
		{
			IsSameRich = false;
			SameIndex = 0;
			VLastSearchIndex = 0;
			if (clearText)
			{
				CacheService.Current.FindText = "";
			}
			VRiches.ForEach(rich =>
			{
				rich.Document.Blocks.Clear();
				if (rich.DataContext is MFModel)
				{
					SetRich((rich.DataContext as MFModel).Target, rich);
				}
			});
		}

		/// <summary>
		/// Replaces the whole document with one paragraph holding one run. Matches are searched run
		/// by run, so keeping the text in a single run lets later searches see it whole. A null
		/// rich writes to currentRich.
		/// </summary>
		private void SetRich(string targetText, RichTextBox rich = null)
		{
			string newString = targetText;
			FlowDocument flowDocument = new FlowDocument();
			Paragraph paragraph = new Paragraph();
			Run run = new Run(newString);
			paragraph.Inlines.Add(run);
			flowDocument.Blocks.Add(paragraph);
			if (rich == null)
			{
				this.currentRich.Document = flowDocument;
			}
			else
			{
				rich.Document = flowDocument;
			}
		}
		/// <summary>
		/// Moves to the next match. With a changed find text or ischange set, it restarts from the
		/// scroll position. Otherwise it stays in the current item while IsSameRich holds, or moves
		/// to the next item, wrapping to the first after IsLast.
		/// </summary>
		private void QueryNext(bool ischange = false)
		{
			if (!CheckRangeExist())
			{
				ClearReplace(false);
				return;
			}
			var index = 0;
			var isfind = false;
			if (CacheService.Current.FindText == VSearchText && !ischange)
			{
				if (!IsSameRich)
				{
					// The previous selection was the last of several matches in an item: reset
					// SameIndex and rerun, now taking the branch below.
					if (IsRealSameRich)
					{
						IsRealSameRich = false;
						SameIndex = 0;
						QueryNext();
						return;
					}
					else
					{
						// Wrap to the first matching item after the last one was shown.
						if (IsLast)
						{
							IsRealSameRich = false;
							SameIndex = 0;
							isfind = ViewModel.MainListsFile.Skip(0).Any(T => T.Target.Contains(CacheService.Current.FindText));
							if (isfind)
							{
								index = ViewModel.MainListsFile.Skip(0).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index;
							}
							IsLast = false;
						}
						else
						{
							// Continue from just after the current item.
							isfind = ViewModel.MainListsFile.Skip(VLastSearchIndex).Any(T => T.Target.Contains(CacheService.Current.FindText));
							if (isfind)
							{
								index = ViewModel.MainListsFile.Skip(VLastSearchIndex).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index;
							}
						}
					}
				}
				else
				{
					// A match before the last in the same item was selected: advance to the next
					// one in that item.
					if (IsCenterSameRich && !isreplace)
					{
						IsCenterSameRich = false;
						SameIndex++;
						QueryNext();
						return;
					}
					else
					{
						// At the end of the list with the last item shown, wrap to the first
						// match.
						if (VLastSearchIndex == ViewModel.MainListsFile.Count && VTTextRanges.Count != 0 && IsLast)
						{
							isfind = ViewModel.MainListsFile.ToList().Skip(0).Any(T => T.Target.Contains(CacheService.Current.FindText));
							if (isfind)
							{
								index = ViewModel.MainListsFile.Skip(0).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index;
							}
							IsLast = false;
						}
						else
						{
							// Skip(VLastSearchIndex - 1) includes the current item itself, so
							// VQuery can select its next match.
							isfind = ViewModel.MainListsFile.Skip(VLastSearchIndex - 1).Any(T => T.Target.Contains(CacheService.Current.FindText));
							if (isfind)
							{
								index = ViewModel.MainListsFile.Skip(VLastSearchIndex - 1).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index;
							}
						}
					}
				}
			}
			else
			{
				// Fresh search: clear the position, then start from the grid's scroll offset.
				IsSameRich = false;
				SameIndex = 0;
				VLastSearchIndex = 0;
				ScrollViewerFile?.ScrollToTop();
				// Floors the offset, for example 12.7 gives 12, and uses it as a Skip count over
				// items.
				VLastSearchIndex = int.Parse(Math.Floor(double.Parse(ScrollViewerFile.VerticalOffset.ToString())).ToString());
				var mf = ViewModel.MainListsFile.Skip(VLastSearchIndex).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText));
				isfind = mf != null;
				if (isfind)
				{
					index = mf.Index;
				}
				else
				{
					// Nothing matches from the offset onward, so search again from the start.
					VLastSearchIndex = 0;
					mf = ViewModel.MainListsFile.Skip(VLastSearchIndex).FirstOrDefault(T => T.Target.Contains(CacheService.Current.FindText));
					isfind = mf != null;
					if (isfind)
					{
						index = mf.Index;
					}
				}
			}
			if (isfind)
			{
				// ToFileItemsLine takes a zero-based offset, so Index 5 scrolls to offset 4.
				ToFileItemsLine(index - 1, true);
				VSearchText = CacheService.Current.FindText;
				VLastSearchIndex = index;
				UpdateKeySelection();
				isreplace = false;
			}
			else
			{
				// No match: remove highlights, but still record the text so the next call is not
				// treated as a fresh search.
				VTTextRanges.ForEach(t =>
				{
					t.ClearAllProperties();
				});
				VTTextRanges.Clear();
				VSearchText = CacheService.Current.FindText;
			}
		}
		#region VLayout

		/// <summary>
		/// Find text used by the last QueryNext; a different FindText makes QueryNext restart.
		/// </summary>
		private string VSearchText = "";
		/// <summary>
		/// Matches VQuery found in currentRich.
		/// </summary>
		private List<TextRange> currentRanges4Rich = new List<TextRange>();
		/// <summary>
		/// Every purple match across the loaded target boxes, rebuilt by VQueryExcept.
		/// </summary>
		private List<TextRange> VTTextRanges = new List<TextRange>();
		private Dictionary<RichTextBox, MFModel> VRichDic = new Dictionary<RichTextBox, MFModel>();
		/// <summary>
		/// Matches per box from the last VQuery on that box.
		/// </summary>
		private Dictionary<RichTextBox, List<TextRange>> VRichDicRanges = new Dictionary<RichTextBox, List<TextRange>>();
		/// <summary>
		/// Loaded target rich text boxes, kept unique by TargetRichTextBox_Loaded and pruned on
		/// Unloaded.
		/// </summary>
		private List<RichTextBox> VRiches = new List<RichTextBox>();
		/// <summary>
		/// Maps each match in VTTextRanges to its box.
		/// </summary>
		private Dictionary<TextRange, RichTextBox> VRanges = new Dictionary<TextRange, RichTextBox>();

		/// <summary>
		/// Ignores its argument. It clears the old highlights, rescans every box in VRiches for
		/// FindText and paints each match purple. It returns the VTTextRanges field itself.
		/// </summary>
		private List<TextRange> VQueryExcept(RichTextBox txtContent)
		{
			VTTextRanges.ForEach(t =>
			{
				t.ClearAllProperties();
			});
			VTTextRanges.Clear();
			VRanges.Clear();
			for (int i = 0; i < VRiches.Count; i++)
			{
				var varRanges = VFindWordFromPosition(VRiches[i], CacheService.Current.FindText);
				VTTextRanges.AddRange(varRanges);
				varRanges.ForEach(T => { VRanges.Add(T, VRiches[i]); });
				foreach (var range in varRanges)
				{
					range.ClearAllProperties();
					SetKeyRange(range);
				}
			}

			return VTTextRanges;
		}

		/// <summary>
		/// Style for matches that are not selected; SetSelectionRange is the same style with red
		/// instead of purple.
		/// </summary>
		private static void SetKeyRange(TextRange range)
		{
			range.ClearAllProperties();
			range.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(Colors.White));
			range.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
			range.ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Purple));
		}

		/// <summary>
		/// Repaints all matches, then selects within the box whose item Index equals
		/// VLastSearchIndex. If that box has not loaded yet, TargetRichTextBox_Loaded selects
		/// within it when it does. The grid row selection is cleared.
		/// </summary>
		private void UpdateKeySelection(bool fromScroll = false)
		{
			VQueryExcept(null);

			if (VRiches.Count != 0)
			{
				var varTmp = VRiches.FirstOrDefault(t => FirstIndexText(t));
				if (varTmp != null)
				{
					VQuery(varTmp);
				}
			}

			this.filedatagrid.SelectedItem = null;
		}

		/// <summary>
		/// Walks the document's context positions and finds non-overlapping matches inside each
		/// text run. For example, "abab" with "ab" yields ranges at 0 and 2, and "aaa" with "aa"
		/// yields one. A match split across two runs is not found, and an empty word yields none.
		/// </summary>
		private List<TextRange> VFindWordFromPosition(RichTextBox box, string word)
		{
			List<TextRange> list = new List<TextRange>();
			if (box == null)
			{
				return list;
			}

			for (TextPointer position = box.Document.ContentStart; position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
			{
				if (string.IsNullOrEmpty(word))
				{
					break;
				}
				if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
				{
					string text = position.GetTextInRun(LogicalDirection.Forward);
					int indexInRun = text.IndexOf(word);
					var ind = 0;
					while (indexInRun >= 0)
					{
						// indexInRun is relative to the shortened text, so ind adds back the
						// characters already consumed.
						TextPointer start = position.GetPositionAtOffset(indexInRun + ind);
						TextPointer end = start.GetPositionAtOffset(word.Length);
						TextRange result = new TextRange(start, end);
						list.Add(result);
						ind = ind + indexInRun + word.Length;
						text = text.Substring(indexInRun + word.Length);
						indexInRun = text.IndexOf(word);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Makes this box currentRich, stores its matches and count, and chooses the match to
		/// select from SameIndex. It sets the flags that tell the next QueryNext whether to stay in
		/// this item, move on or wrap.
		/// </summary>
		private List<TextRange> VQuery(RichTextBox txtContent)
		{
			List<TextRange> Ranges = new List<TextRange>();
			var textRanges = VFindWordFromPosition(txtContent, CacheService.Current.FindText);
			Ranges.AddRange(textRanges);
			this.currentRanges4Rich = textRanges;
			if (VRichDicRanges.Keys.Contains(txtContent))
			{
				VRichDicRanges.Remove(txtContent);
			}
			VRichDicRanges.Add(txtContent, textRanges);
			this.currentRich = txtContent;
			if (txtContent.DataContext is MFModel)
			{
				var mFModel = txtContent.DataContext as MFModel;
				mFModel.RangeCount = textRanges.Count;
			}

			if (textRanges.Count != 0)
			{
				var range = textRanges[0];
				// A single match means the next search leaves this item. IsLast is set if no later
				// item contains the find text.
				if (textRanges.Count == 1)
				{
					IsSameRich = false;
					if (txtContent.DataContext is MFModel)
					{
						var mFModel = txtContent.DataContext as MFModel;
						if (mFModel.Index == ViewModel.MainListsFile.LastOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index)
						{
							IsLast = true;
						}
					}
				}
				else
				if (textRanges.Count > 1)
				{
					// Clamps an out-of-range SameIndex; with 3 matches and SameIndex 5, it becomes
					// 0 if IsFirst and 2 otherwise.
					if (SameIndex >= textRanges.Count - 1)
					{
						if (IsFirst)
						{
							SameIndex = 0;
						}
						else
						{
							SameIndex = textRanges.Count - 1;
						}
					}

					range = textRanges[SameIndex];
					IsFirst = false;
					// With 3 matches, SameIndex 0 and 1 mark a middle match so the next search
					// stays here. SameIndex 2 sets IsRealSameRich, so the next search resets
					// SameIndex and moves on.
					if (SameIndex != textRanges.Count - 1)
					{
						IsSameRich = true;
						IsCenterSameRich = true;
						if (txtContent.DataContext is MFModel)
						{
							var mFModel = txtContent.DataContext as MFModel;
							IsLast = false;
						}
					}
					else if (SameIndex == textRanges.Count - 1 && txtContent.DataContext is MFModel)
					{
						IsSameRich = false;
						IsRealSameRich = true;
						var mFModel = txtContent.DataContext as MFModel;
						if (mFModel.Index == ViewModel.MainListsFile.LastOrDefault(T => T.Target.Contains(CacheService.Current.FindText)).Index)
						{
							IsLast = true;
						}
					}
				}
				SetSelectionRange(range);
				CurrentTextRange = range;
			}

			return Ranges;
		}
		private static void SetSelectionRange(TextRange range)
		{
			range.ClearAllProperties();
			range.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(Colors.White));
			range.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
			range.ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red));
		}

		/// <summary>
		/// Matches the box whose item Index equals VLastSearchIndex, compared in string form.
		/// </summary>
		private bool FirstIndexText(RichTextBox t)
		{
			if (!(t.DataContext is MFModel))
			{
				return false;
			}
			return (t.DataContext as MFModel).Index.ToString().Equals(VLastSearchIndex.ToString());
		}
		#endregion
		/// <summary>
		/// Hooks the source edit box's visibility handler and unhooks it on Unloaded, so a recycled
		/// box does not gather handlers.
		/// </summary>
		private void MSTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			var tb = sender as TextBox;
			tb.IsVisibleChanged += MemoryAndFile_IsVisibleChanged;
			var btn = tb.Tag as Button;
			tb.Unloaded += (s, ee) =>
			{
				tb.IsVisibleChanged -= MemoryAndFile_IsVisibleChanged;
			};
		}
		private void MTTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			var tb = sender as TextBox;
			tb.IsVisibleChanged += MemoryAndFile_IsVisibleChanged2;
			var btn = tb.Tag as Button;
			tb.Unloaded += (s, ee) =>
			{
				tb.IsVisibleChanged -= MemoryAndFile_IsVisibleChanged2;
			};
		}

		/// <summary>
		/// When the box turns visible, PrismAsyncHelper.DelayAction with 0.1 refills it from the
		/// model's Source, focuses it and puts the caret at the end.
		/// </summary>
		private void MemoryAndFile_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (bool.Parse(e.NewValue.ToString()))
			{
				PrismAsyncHelper.DelayAction(() =>
				{
					(sender as TextBox).Text = ((sender as TextBox).DataContext as MFModel).Source;
					(sender as TextBox).Focus();
					(sender as TextBox).SelectionStart = (sender as TextBox).Text.Length;
				}, 0.1d);
			}
		}
		/// <summary>
		/// Same as the source handler, but refills from the model's Target.
		/// </summary>
		private void MemoryAndFile_IsVisibleChanged2(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (bool.Parse(e.NewValue.ToString()))
			{

				PrismAsyncHelper.DelayAction(() =>
				{
					(sender as TextBox).Text = ((sender as TextBox).DataContext as MFModel).Target;
					(sender as TextBox).Focus();
					(sender as TextBox).SelectionStart = (sender as TextBox).Text.Length;
				}, 0.1d);
			}
		}
		/// <summary>
		/// State for the Query and SetSelection search path: matches, match-to-box map, boxes and
		/// box-to-model map.
		/// </summary>
		List<TextRange> textRanges = new List<TextRange>();
		Dictionary<TextRange, RichTextBox> TangeDic = new Dictionary<TextRange, RichTextBox>();
		List<RichTextBox> Riches = new List<RichTextBox>();
		Dictionary<RichTextBox, MFModel> RichDic = new Dictionary<RichTextBox, MFModel>();

		/// <summary>
		/// Registers the box in Riches and RichDic. Dictionary.Add throws if the box is already
		/// present, which the Unloaded removal prevents between loads.
		/// </summary>
		private void RichTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			var txtContent = sender as RichTextBox;
			txtContent.Unloaded += (sene, rrr) =>
			 {
				 Riches.Remove(txtContent);
				 RichDic.Remove(txtContent);
			 };
			RichDic.Add(txtContent, txtContent.DataContext as MFModel);
			Riches.Add(txtContent);
		}
		/// <summary>
		/// Keeps VRiches unique and paints this box's matches purple as it loads while scrolling.
		/// If the box belongs to the current item, it scrolls there and selects within it through
		/// VQuery.
		/// </summary>
		private void TargetRichTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			var txtContent = sender as RichTextBox;

			txtContent.IsVisibleChanged += TxtContent_IsVisibleChanged;
			txtContent.Unloaded += (sene, rrr) =>
			{
				VRiches.Remove(txtContent);
				txtContent.Loaded -= RichTextBox_Loaded;
				txtContent.IsVisibleChanged -= TxtContent_IsVisibleChanged;
			};

			if (VRiches.Contains(txtContent))
			{
				VRiches.Remove(txtContent);
			}
			VRiches.Add(txtContent);
			if (txtContent.DataContext is MFModel)
			{
				var varRanges = VFindWordFromPosition(txtContent, CacheService.Current.FindText);
				varRanges.ForEach(range =>
				{
					SetKeyRange(range);
				});
				if ((txtContent.DataContext as MFModel).Index == VLastSearchIndex)
				{
					ToFileItemsLine(VLastSearchIndex - 1, true);
					VQuery(txtContent);
				}
			}
		}

		/// <summary>
		/// On hiding, finds the box's matches afresh in its current document and strips their
		/// formatting.
		/// </summary>
		private void TxtContent_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var varRichTextBox = sender as RichTextBox;
			if (!bool.Parse(e.NewValue.ToString()))
			{
				var ranges = VFindWordFromPosition(varRichTextBox, CacheService.Current.FindText);
				ranges.ForEach(range =>
				{
					range.ClearAllProperties();
				});
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			iscommit = true;
		}

		private void Query(bool IsZero = true)
		{
			textRanges.ForEach(t =>
			{
				t.ClearAllProperties();
			});
			textRanges.Clear();
			TangeDic.Clear();
			I = IsZero ? 0 : I;
			if (Riches.Count != 0)
			{
				Riches = new List<RichTextBox>(Riches.OrderBy(t => (t.DataContext as MFModel).Index));
			}
			for (int i = 0; i < Riches.Count; i++)
			{

				var varRanges = FindWordFromPosition(Riches[i], CacheService.Current.FindText);
				textRanges.AddRange(varRanges);
				foreach (TextRange range in textRanges)
				{
					range.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(Colors.Red));
					range.ApplyPropertyValue(FlowDocument.FontWeightProperty, FontWeights.Bold);
					range.ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.PowderBlue));
				}
			}
		}

		private void SetSelection()
		{
			if (I == textRanges.Count)//已经走完一遍
			{
				I = 0;
			}
			if (textRanges.Count == 0)
			{
				return;
			}
			textRanges.ToList().ForEach(T =>
			{
				BrushConverter colorConverter = new BrushConverter();
				BrushConverter BC = new BrushConverter();
				Brush Col = (Brush)BC.ConvertFromString("#353535");

				T.ApplyPropertyValue(TextElement.BackgroundProperty, new SolidColorBrush(Colors.Transparent));
				T.ApplyPropertyValue(FlowDocument.ForegroundProperty, new SolidColorBrush(Colors.Red));
			});
			if (TangeDic.Keys.Any(T => T == textRanges[I]))
			{
				ViewModel.ToLineCommand.Execute((TangeDic[textRanges[I]].DataContext as MFModel).Index);
			}
			if (I <= textRanges.Count - 1)
			{
				TangeDic[textRanges[I]].Selection.Select(textRanges[I].Start, textRanges[I].End);
				textRanges[I].ApplyPropertyValue(FlowDocument.ForegroundProperty, new SolidColorBrush(Colors.Orange));
				textRanges[I].ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue));
				CurrentTextRange = textRanges[I];
				I++;
				return;
			}
			I = 0;
			TangeDic[textRanges[I]].Selection.Select(textRanges[I].Start, textRanges[I].End);
			CurrentTextRange = textRanges[I];
			textRanges[I].ApplyPropertyValue(FlowDocument.ForegroundProperty, new SolidColorBrush(Colors.Orange));
			textRanges[I].ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue));

		}

		/// <summary>
		/// Same run-by-run scan as VFindWordFromPosition, but also records each match and its box
		/// in TangeDic.
		/// </summary>
		private List<TextRange> FindWordFromPosition(RichTextBox box, string word)
		{
			List<TextRange> list = new List<TextRange>();
			for (TextPointer position = box.Document.ContentStart;
				 position != null; position = position.GetNextContextPosition(LogicalDirection.Forward))
			{
				if (string.IsNullOrEmpty(word))
				{
					break;
				}
				if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
				{
					string text = position.GetTextInRun(LogicalDirection.Forward);
					int indexInRun = text.IndexOf(word);
					var ind = 0;
					while (indexInRun >= 0)
					{
						TextPointer start = position.GetPositionAtOffset(indexInRun + ind);
						TextPointer end = start.GetPositionAtOffset(word.Length);
						TextRange result = new TextRange(start, end);

						TangeDic.Add(result, box);
						list.Add(result);

						ind = ind + indexInRun + word.Length;
						text = text.Substring(indexInRun + word.Length);
						indexInRun = text.IndexOf(word);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// index is a zero-based vertical offset, and FileItemIndex shows it one-based;
		/// ToFileItemsLine(4) scrolls to offset 4 and sets FileItemIndex to 5.
		/// </summary>
		private void ToFileItemsLine(int index, bool addOne = true)
		{
			ScrollViewerFile?.ScrollToVerticalOffset(index);
			ViewModel.FileItemIndex = index + 1;
		}

		/// <summary>
		/// Scroll viewer named SC in the grid's template; it stays null until filedatagrid_Loaded
		/// runs.
		/// </summary>
		private ScrollViewer ScrollViewerFile;

		/// <summary>
		/// Mirrors the scroll offset into FileItemIndex as 1 plus its ceiling, so 4.2 gives 6.
		/// Throttle comes after ObserveOn, so the handler runs on the scheduler Throttle uses, not
		/// on the dispatcher.
		/// </summary>
		private void filedatagrid_Loaded(object sender, RoutedEventArgs e)
		{
			ScrollViewerFile = (ScrollViewer)filedatagrid.Template.FindName("SC", filedatagrid);
			scrollChanged = Observable.FromEventPattern<ScrollChangedEventArgs>(ScrollViewerFile, "ScrollChanged").Select(pattern => ScrollViewerFile.VerticalOffset).ObserveOn(Application.Current.Dispatcher).DistinctUntilChanged().Throttle(TimeSpan.FromMilliseconds(100)).Subscribe(T =>
			{
				ViewModel.FileItemIndex = 1 +
				int.Parse(Math.Ceiling(T).ToString());
			});
		}

		/// <summary>
		/// Copies the text of the TextBox held in the button's Tag.
		/// </summary>
		private void Button_Click_1(object sender, RoutedEventArgs e)
		{
			var varBtn = sender as Button;
			var str = (varBtn.Tag as TextBox).Text;
			Clipboard.SetText(str);
		}

		/// <summary>
		/// Blocks on the config lookup through Result. The tooltip then reads as double language
		/// off, source first or target first.
		/// </summary>
		private void CheckBox_ToolTipOpening(object sender, ToolTipEventArgs e)
		{
			UserConfig varUserInfo = ViewModel.LocalClientService.GetUserConfig().Result;
			if (!varUserInfo.IsDoubleLang)
			{
				ViewModel.DoubleLangToolTip = LanguageManager.Lang.StringMenu_CloseDoubleLang;
			}
			else
			{
				if (varUserInfo.IsBeforePagrah)
				{
					ViewModel.DoubleLangToolTip = LanguageManager.Lang.StringMenu_DoubleLangSourceBefore;
				}
				else
				{
					ViewModel.DoubleLangToolTip = LanguageManager.Lang.StringMenu_DoubleLangTargetBefore;
				}
			}
		}
	}
}
