/*
 * Gives the task_ftp form a set of internal static wrappers. Each takes loosely typed object
 * arguments, casts them directly to a WinForms, custom-control or string type, and does one thing:
 * sets or reads a property, subscribes a handler, parses text or makes a library call. Callers can
 * pass controls, collections, enumerators and event arguments around as object and commit to a
 * type only at the point of use. A wrong argument type therefore raises InvalidCastException
 * inside the wrapper. The layout and initialization wrappers form Suspend/Resume and
 * BeginInit/EndInit pairs that callers are expected to balance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FtpConfigSync;
using zenmeVan.solvonix;

namespace zenmeVan.Planning_tasks
{
	public partial class task_ftp : FWinc
	{
		/// <summary>
		/// Returns, boxed as object, whatever ResourceStrings.StringLookup yields for the given
		/// index.
		/// </summary>
		internal static object GetSettingValue(int index){return ResourceStrings.StringLookup.GetString(index);}
		internal static DateTime GetCurrentTime(){return DateTime.Now;}
		/// <summary>
		/// Instance2 is a static field declared in another part of this partial class, so callers
		/// can test for it here before fetching it with GetInstance2.
		/// </summary>
		internal static bool IsInstanceNull2()=>Instance2==null;
		internal static task_ftp GetInstance2()=>Instance2;
		/// <summary>
		/// Setting Handled to true on the KeyPressEventArgs stops the control from processing that
		/// character any further.
		/// </summary>
		internal static void SetKeyPressHandled(object args,bool handled)=>((KeyPressEventArgs)args).Handled=handled;
		/// <summary>
		/// The three-argument FromArgb gives a fully opaque colour, and each component outside
		/// 0–255 throws ArgumentException.
		/// </summary>
		internal static Color MakeColorFromRgb(int red,int green,int blue){return Color.FromArgb(red,green,blue);}
		internal static void SetControlBackColor(object control,Color color)=>((Control)control).BackColor=color;
		internal static void SetControlVisible(object control,bool visible)=>((Control)control).Visible=visible;
		internal static object GetControlControls(object control)=>((Control)control).Controls;
		/// <summary>
		/// Under the IEnumerator protocol, MoveEnumeratorNext must first return true before Current
		/// is read here.
		/// </summary>
		internal static object GetEnumeratorCurrent(object enumerator)=>((System.Collections.IEnumerator)enumerator).Current;
		internal static bool GetCheckBoxChecked(object checkBox)=>((CheckBox)checkBox).Checked;
		internal static void SetCheckBoxChecked(object checkBox,bool isChecked)=>((CheckBox)checkBox).Checked=isChecked;
		internal static bool MoveEnumeratorNext(object enumerator)=>((System.Collections.IEnumerator)enumerator).MoveNext();
		internal static void DisposeObject2(object disposable)=>((IDisposable)disposable).Dispose();
		/// <summary>
		/// Despite its name, this returns an enumerator rather than a collection. Because
		/// Control.ControlCollection derives from ArrangedElementCollection, the result of
		/// GetControlControls can be passed in and walked with MoveEnumeratorNext and
		/// GetEnumeratorCurrent.
		/// </summary>
		internal static object GetArrangedElements(object elements)=>((System.Windows.Forms.Layout.ArrangedElementCollection)elements).GetEnumerator();
		/// <summary>
		/// Blocks until the form closes and returns the DialogResult it closed with.
		/// </summary>
		internal static DialogResult ShowFormDialog(object form)=>((Form)form).ShowDialog();
		/// <summary>
		/// Writes the custom textbox's lowercase text member rather than Control.Text, and
		/// GetTextBoxText reads the same member back.
		/// </summary>
		internal static void SetTextBoxText(object textBox,object text)=>((zenmeVan.solvonix._c_textBox)textBox).text=(string)text;
		internal static object GetTextBoxText(object textBox)=>((zenmeVan.solvonix._c_textBox)textBox).text;
		/// <summary>
		/// Both sides are cast to string, so == compares contents ordinally rather than references,
		/// and two nulls count as equal.
		/// </summary>
		internal static bool AreStringsEqual(object left,object right){return (string)left==(string)right;}
		internal static DialogResult ShowMessage(object message){return MessageBox.Show((string)message);}
		internal static bool AreStringsDifferent(object left,object right){return (string)left!=(string)right;}
		/// <summary>
		/// Hands back the screen scale reported by FtpSettingsManager.
		/// </summary>
		internal static double GetMeasuredValue(){return FtpConfigSync.FtpSettingsManager.GetScreenScale();}
		internal static void SetControlFont(object control,object font)=>((Control)control).Font=(Font)font;
		internal static void SetTextButtonFont(object button,object font)=>((zenmeVan.solvonix._c_textbutton)button).A_Fonta=(Font)font;
		internal static object GetComboBoxItems(object comboBox)=>((ComboBox)comboBox).Items;
		/// <summary>
		/// Expects the Items collection returned by GetComboBoxItems, not the ComboBox itself, and
		/// the same holds for AddComboBoxItem.
		/// </summary>
		internal static void ClearComboBoxItems(object items)=>((ComboBox.ObjectCollection)items).Clear();
		/// <summary>
		/// Returns the zero-based index at which the item landed in the collection.
		/// </summary>
		internal static int AddComboBoxItem(object items,object item)=>((ComboBox.ObjectCollection)items).Add(item);
		/// <summary>
		/// An index of -1 clears the selection, and any other index outside the item range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetListSelectedIndex(object list,int index)=>((ListControl)list).SelectedIndex=index;
		/// <summary>
		/// int.Parse uses the current culture. It throws FormatException for non-numeric text,
		/// OverflowException beyond Int32 and ArgumentNullException for null.
		/// </summary>
		internal static int ParseInt(object text){return int.Parse((string)text);}
		internal static void SetRadioChecked(object radio,bool isChecked)=>((RadioButton)radio).Checked=isChecked;
		/// <summary>
		/// Parsing follows the current culture's decimal separator, so "1,5" and "1.5" can parse
		/// differently on different machines.
		/// </summary>
		internal static decimal ParseDecimal(object text){return decimal.Parse((string)text);}
		/// <summary>
		/// A value outside the control's Minimum..Maximum throws ArgumentOutOfRangeException, so
		/// SetNumericMinimum must run before a lower value is assigned.
		/// </summary>
		internal static void SetNumericValue(object numeric,decimal value)=>((NumericUpDown)numeric).Value=value;
		/// <summary>
		/// Convert.ToDateTime maps a null string to DateTime.MinValue and throws FormatException on
		/// text it cannot read.
		/// </summary>
		internal static DateTime ParseDateTime(object text){return Convert.ToDateTime((string)text);}
		/// <summary>
		/// The separators must be a string array. With RemoveEmptyEntries, "a;;b" split on ";"
		/// gives {"a","b"} instead of {"a","","b"}.
		/// </summary>
		internal static object SplitText(object text,object separators,StringSplitOptions options)=>((string)text).Split((string[])separators,options);
		internal static void SetControlText(object control,object text)=>((Control)control).Text=(string)text;
		internal static DateTime GetPickerValue(object picker)=>((DateTimePicker)picker).Value;
		internal static bool GetRadioChecked(object radio)=>((RadioButton)radio).Checked;
		internal static decimal GetNumericValue(object numeric)=>((NumericUpDown)numeric).Value;
		internal static object GetControlText(object control)=>((Control)control).Text;
		/// <summary>
		/// A null string joins as empty, so ("a", null, "b") gives "ab".
		/// </summary>
		internal static object ConcatThreeStrings(object first,object second,object third){return (string)first+(string)second+(string)third;}
		/// <summary>
		/// Persists the current FTP settings through FtpSettingsManager.
		/// </summary>
		internal static void SaveSettings(){FtpSettingsManager.SaveFtpSettings();}
		internal static void CloseForm(object form)=>((Form)form).Close();
		internal static void SuspendControlLayout(object control)=>((Control)control).SuspendLayout();
		internal static void BeginInitialize(object component)=>((System.ComponentModel.ISupportInitialize)component).BeginInit();
		/// <summary>
		/// Does the same as SuspendControlLayout, and ResumePanelLayout likewise mirrors
		/// ResumeControlLayout2.
		/// </summary>
		internal static void SuspendPanelLayout(object control)=>((Control)control).SuspendLayout();
		internal static Color GetWhiteColor(){return Color.White;}
		/// <summary>
		/// The first argument must be a Control.ControlCollection, such as the value from
		/// GetControlCollection.
		/// </summary>
		internal static void AddControlToCollection(object controls,object control)=>((Control.ControlCollection)controls).Add((Control)control);
		internal static void SetControlLocation(object control,Point location)=>((Control)control).Location=location;
		internal static void SetControlSize(object control,Size size)=>((Control)control).Size=size;
		internal static void SetControlTabIndex(object control,int index)=>((Control)control).TabIndex=index;
		internal static void SetTextButtonCircular(object button,bool value)=>((zenmeVan.solvonix._c_textbutton)button).A_circular=value;
		internal static void SetTextButtonColor(object button,Color value)=>((zenmeVan.solvonix._c_textbutton)button).A_Colora=value;
		/// <summary>
		/// Assigns the button's BorderPadding from a string array.
		/// </summary>
		internal static void SetTextButtonSpacing(object button,object padding)=>((zenmeVan.solvonix._c_textbutton)button).BorderPadding=(string[])padding;
		/// <summary>
		/// This and the following A_pictureBox2 setters configure the picture element carried
		/// inside the custom text button.
		/// </summary>
		internal static void SetPictureBoxFlag(object button,bool value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2bool=value;
		internal static void SetPictureBoxDock(object button,DockStyle value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2Dock=value;
		internal static void SetPictureBoxImage(object button,object image)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2img=(Image)image;
		internal static void SetPictureBoxLocation(object button,Point value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2Location=value;
		internal static void SetPictureBoxSize(object button,Size value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2Size=value;
		internal static void SetPictureBoxSizeMode(object button,PictureBoxSizeMode value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2SizeMode=value;
		internal static void SetTextButtonText(object button,object text)=>((zenmeVan.solvonix._c_textbutton)button).A_text=(string)text;
		internal static void SetUserControlBorderStyle(object control,BorderStyle style)=>((UserControl)control).BorderStyle=style;
		internal static void SetControlName(object control,object name)=>((Control)control).Name=(string)name;
		internal static void AddUserControlLoad(object control,object handler)=>((UserControl)control).Load+=(EventHandler)handler;
		internal static void AddControlAdded(object control,object handler)=>((Control)control).ControlAdded+=(ControlEventHandler)handler;
		internal static void SetGroupBoxBorderColor(object groupBox,Color value)=>((zenmeVan.solvonix.MyGroupBox)groupBox).BorderColor=value;
		internal static void SetPictureBoxAnchor(object button,AnchorStyles value)=>((zenmeVan.solvonix._c_textbutton)button).A_pictureBox2Anchor=value;
		internal static void SetControlAutoSize(object control,bool autoSize)=>((Control)control).AutoSize=autoSize;
		internal static void SetRadioTabStop(object radio,bool tabStop)=>((RadioButton)radio).TabStop=tabStop;
		internal static void SetButtonVisualStyle(object button,bool useVisualStyle)=>((ButtonBase)button).UseVisualStyleBackColor=useVisualStyle;
		internal static void AddRadioCheckedChanged(object radio,object handler)=>((RadioButton)radio).CheckedChanged+=(EventHandler)handler;
		internal static void SetControlForeColor(object control,Color color)=>((Control)control).ForeColor=color;
		internal static Color GetRedColor(){return Color.Red;}
		internal static Color GetBlackColor2(){return Color.Black;}
		internal static void SetGroupBoxTabStop(object groupBox,bool tabStop)=>((GroupBox)groupBox).TabStop=tabStop;
		internal static void SetControlDock(object control,DockStyle dock)=>((Control)control).Dock=dock;
		internal static void SetListFormattingEnabled(object list,bool enabled)=>((ListControl)list).FormattingEnabled=enabled;
		/// <summary>
		/// Setting CheckState also drives Checked, and Indeterminate reads back as checked.
		/// </summary>
		internal static void SetCheckBoxState(object checkBox,CheckState state)=>((CheckBox)checkBox).CheckState=state;
		internal static void AddTextButtonClick(object button,object handler)=>((zenmeVan.solvonix._c_textbutton)button).Click+=(EventHandler)handler;
		internal static void AddControlPaint(object control,object handler)=>((Control)control).Paint+=(PaintEventHandler)handler;
		/// <summary>
		/// The minimum has to be set before a smaller Value is assigned, or the value assignment
		/// throws.
		/// </summary>
		internal static void SetNumericMinimum(object numeric,decimal minimum)=>((NumericUpDown)numeric).Minimum=minimum;
		internal static void SetUpDownTextAlign(object upDown,HorizontalAlignment alignment)=>((UpDownBase)upDown).TextAlign=alignment;
		internal static void AddControlClick(object control,object handler)=>((Control)control).Click+=(EventHandler)handler;
		internal static Color GetTransparentColor2(){return Color.Transparent;}
		internal static void SetControlEnabled(object control,bool enabled)=>((Control)control).Enabled=enabled;
		internal static void SetTextBoxPasswordChar(object textBox,char value)=>((zenmeVan.solvonix._c_textBox)textBox).PasswordChar=value;
		internal static Color GetActiveCaptionTextColor(){return SystemColors.ActiveCaptionText;}
		internal static void SetFormClientSize(object form,Size size)=>((Form)form).ClientSize=size;
		internal static object GetControlCollection(object control)=>((Control)control).Controls;
		internal static void SetControlIdentifier(object control,object name)=>((Control)control).Name=(string)name;
		internal static void AddFormLoad(object form,object handler)=>((Form)form).Load+=(EventHandler)handler;
		/// <summary>
		/// SetChildIndex changes z-order and docking order among siblings, with index 0 placed
		/// frontmost and docked last.
		/// </summary>
		internal static void SetChildIndex4(object controls,object child,int index)=>((Control.ControlCollection)controls).SetChildIndex((Control)child,index);
		/// <summary>
		/// Passing true applies any layout requests queued since the matching SuspendLayout
		/// immediately.
		/// </summary>
		internal static void ResumeControlLayout2(object control,bool performLayout)=>((Control)control).ResumeLayout(performLayout);
		internal static void PerformControlLayout2(object control)=>((Control)control).PerformLayout();
		/// <summary>
		/// Closes the BeginInit started by BeginInitialize, letting the component apply the
		/// properties it deferred during initialization.
		/// </summary>
		internal static void EndInitialize(object component)=>((System.ComponentModel.ISupportInitialize)component).EndInit();
		internal static void ResumePanelLayout(object control,bool performLayout)=>((Control)control).ResumeLayout(performLayout);
	}
}
