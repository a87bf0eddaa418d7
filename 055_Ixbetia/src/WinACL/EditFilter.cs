/*
 * Restricts what can be typed or pasted into a Win32 edit window (a TextBox, the edit child of a
 * ComboBox, or a raw handle) by hooking that window's messages. Attach stores the filter settings,
 * expands the filter spec into a flat character set through InitFilter and ParseFilter, and only
 * then attaches the hook. EditHook_OnMessage cancels keystrokes outside that set and replaces each
 * paste with a filtered insertion. Rejected input calls ShowFeedback, which places a tooltip and
 * beeps. Casing is enforced through the window style set in InitTextCasing and by converting
 * pasted text.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
namespace Ixbetia.WinACL;
/// <summary>
/// Each Attach call overwrites the filter settings held in the fields below, and message handling
/// reads them, so one instance carries one set of settings at a time.
/// </summary>
[DebuggerStepThrough]
public class EditFilter : IDisposable
{
    /// <summary>
    /// Created in the constructor and subscribed to EditHook_OnMessage. It is set to null by
    /// Dispose, after which only IsHooked checks for null.
    /// </summary>
    private Hook EditHook;

    /// <summary>
    /// Holds the ComboBox window when a ComboBox overload is used, so feedback is placed against
    /// the combo box rather than its inner edit child. It is zero otherwise.
    /// </summary>
    private IntPtr _HostHandle;

    /// <summary>
    /// The expanded set of allowed characters. When it is null or empty, every character is
    /// accepted.
    /// </summary>
    private string _Text;

    /// <summary>
    /// Used for paste filtering only. Typed characters are always compared ordinally.
    /// </summary>
    private StringComparison _Compare;

    /// <summary>
    /// The compact filter spec, where bracketed ranges such as "[0-9]" stand for every character in
    /// the range.
    /// </summary>
    private string _Filter;

    private CharacterCasing _TextCase;

    private EditFilterType _FilterType;

    private ContextToolTip _ToolTip;

    private string _ToolTipText;

    private static EditFilter _Default;

    private EditFilterOption _Options;

    private static Regex _FilterParser;

    // The EditFilterType values that are character classes combined as flags.
    private const int ClassFlags = (int)(EditFilterType.AlphaUpperLower | EditFilterType.MathSymbols | EditFilterType.BracketsAndApostrophe);

    /// <summary>
    /// Feedback is skipped when DisableFeedback is set, but the beep below plays in every case. Any
    /// exception while placing the tooltip is swallowed.
    /// </summary>
    private void ShowFeedback(int cmd)
    {
        if (!_Options.HasFlag(EditFilterOption.DisableFeedback))
        {
            try
            {
                // Prefers the ComboBox host window, so the cursor and tooltip are placed relative
                // to the visible control.
                IntPtr intPtr = (_HostHandle.Equals(IntPtr.Zero) ? EditHook.Handle : _HostHandle);
                RECT lpRect = default(RECT);
                WinDeclarations.GetClientRect(intPtr, ref lpRect);
                // Targets a point one pixel inside the bottom-left corner of the client area. The
                // mouse cursor is moved there.
                POINT lpPoint = new POINT(lpRect.Left + 1, lpRect.Top + lpRect.Bottom - 1);
                WinDeclarations.ClientToScreen(intPtr, ref lpPoint);
                Cursor.Position = new Point(lpPoint.X, lpPoint.Y);
                if (_ToolTip == null)
                {
                    // Created lazily and disposed again by ResetToolTip, so every rejection builds
                    // a fresh tooltip.
                    _ToolTip = new ContextToolTip
                    {
                        IsBalloon = false,
                        StripAmpersands = true,
                        MaxWidth = 300,
                        Active = false,
                        InitialDelay = 0,
                        AutoPopDelay = 7000
                    };
                }
                _ToolTip.Initialize(intPtr);
                _ToolTip.ToolTipTitle = "Invalid Input";
                // A caller-supplied text wins. Otherwise a resource string is chosen by message
                // kind and formatted with the raw filter spec.
                _ToolTip.ToolTipText = (string.IsNullOrEmpty(_ToolTipText) ? ResModule.LoadResString(cmd == Constants.WM_PASTE ? 151 : 152, _Filter) : _ToolTipText);
            }
            catch
            {
            }
        }
        SystemSounds.Beep.Play();
    }

    private void ResetToolTip()
    {
        if (_ToolTip != null)
        {
            _ToolTip.Hide();
            _ToolTip.ToolTipTitle = null;
            _ToolTip.ToolTipText = null;
            _ToolTip.Dispose();
            _ToolTip = null;
        }
    }

    /// <summary>
    /// Every handled message begins with ResetToolTip, so old feedback disappears on the next
    /// keystroke or paste.
    /// </summary>
    private void EditHook_OnMessage(object sender, Ixbetia.WinAGL.HookMessageEventArgs e)
    {
        Message message = e.Message;
        switch (message.Msg)
        {
            case Constants.WM_CHAR:
                ResetToolTip();
                // Character codes up to 27 always pass. Otherwise, with a non-empty set, a
                // character missing from _Text is rejected by setting e.Cancel. The test is
                // ordinal, so with a Custom filter "a" is rejected when only "A" is listed.
                if ((int)message.WParam > 27 && !string.IsNullOrEmpty(_Text) && _Text.IndexOf(((char)(int)message.WParam).ToString(), 0, StringComparison.Ordinal) == -1)
                {
                    ShowFeedback(Constants.WM_CHAR);
                    e.Cancel = true;
                }
                break;
            // The original paste is always cancelled. Only the allowed characters are inserted,
            // through EM_REPLACESEL.
            case Constants.WM_PASTE:
                {
                    ResetToolTip();
                    bool invalid = false;
                    string clipText = Clipboard.GetText();
                    // For example, with the Numbers filter the clipboard text "12ab3" becomes
                    // "123" and sets invalid, so the digits are inserted and feedback is still
                    // shown.
                    string filteredText = FilterClipText(clipText, ref invalid);
                    if (!string.IsNullOrEmpty(filteredText))
                    {
                        int wParam = 1;
                        WinDeclarations.SendMessage(EditHook.Handle, Constants.EM_REPLACESEL, ref wParam, filteredText);
                        if (invalid)
                        {
                            ShowFeedback(Constants.WM_PASTE);
                        }
                    }
                    else if (!string.IsNullOrEmpty(clipText))
                    {
                        ShowFeedback(Constants.WM_PASTE);
                    }
                    e.Cancel = true;
                    break;
                }
            case 2:
            case 8:
            case 16:
                ResetToolTip();
                // Besides clearing the tooltip and host, these messages also detach the hook when
                // AutoDetach is set.
                ResetHost();
                if (_Options.HasFlag(EditFilterOption.AutoDetach))
                {
                    Detach();
                }
                break;
        }
    }

    /// <summary>
    /// Does nothing until a window is hooked. Upper passes 8 and Lower passes 16 with true; every
    /// other casing passes 24, which is 8 + 16, with false.
    /// </summary>
    private void InitTextCasing()
    {
        if (!(EditHook.Handle == IntPtr.Zero))
        {
            switch (_TextCase)
            {
                case CharacterCasing.Upper:
                    WinDeclarations.SetWindowLong(EditHook.Handle, -16, 8, true);
                    return;
                case CharacterCasing.Lower:
                    WinDeclarations.SetWindowLong(EditHook.Handle, -16, 16, true);
                    return;
            }
            WinDeclarations.SetWindowLong(EditHook.Handle, -16, 24, false);
        }
    }

    /// <summary>
    /// Rebuilds _Compare, _Filter and _Text from _FilterType. The preset types overwrite any
    /// _Filter supplied by the caller. Custom keeps the caller's spec and switches to
    /// case-sensitive comparison.
    /// </summary>
    private void InitFilter()
    {
        _Compare = StringComparison.OrdinalIgnoreCase;
        switch (_FilterType)
        {
            case EditFilterType.Alphabets:
                _Filter = "[A-Z][a-z]";
                break;
            case EditFilterType.AlphabetsAndSpaces:
                _Filter = "[A-Z][a-z] ";
                break;
            case EditFilterType.AlphaNumeric:
                _Filter = "[A-Z][a-z][0-9]";
                break;
            case EditFilterType.AlphaNumericAndSpaces:
                _Filter = "[A-Z][a-z][0-9] ";
                break;
            case EditFilterType.Names:
                _Filter = "[A-Z][a-z] .";
                break;
            case EditFilterType.Numbers:
                _Filter = "[0-9]";
                break;
            case EditFilterType.Value:
                // Replaces the dot with the first character of the current culture's decimal
                // separator. A culture using "," yields "[0-9],-+".
                _Filter = "[0-9].-+".Replace('.', Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.First());
                break;
            case EditFilterType.Search:
                _Filter = "[A-Z][a-z][0-9] *?&-\\/|+_-%$#@!(){}:<>,.[]=^~`\"'";
                break;
            case EditFilterType.PhoneNumbers:
                _Filter = "[0-9]( )-+";
                break;
            case EditFilterType.EmailAddress:
                _Filter = "[A-Z][a-z][0-9]@._-";
                break;
            case EditFilterType.WebUrl:
                _Filter = "[A-Z][a-z][0-9]._-:/";
                break;
            case EditFilterType.Filenames:
                _Filter = "[A-Z][a-z][0-9] &-+_-%$#@!(){},.[]=^~`'";
                break;
            case EditFilterType.Passwords:
                _Filter = "[A-Z][a-z][0-9]`~!@#$%^&*()_+-={}|[]\\:\";'<>?,./";
                break;
            case EditFilterType.Custom:
                _Compare = StringComparison.Ordinal;
                break;
            case EditFilterType.CronRuleCase:
                // Keeps the caller's spec, turning a null spec into an empty one.
                _Filter = _Filter ?? string.Empty;
                break;
            default:
                if (((int)_FilterType & ClassFlags) != 0)
                {
                    // The caller's filter when given, else the characters of each class set.
                    if (string.IsNullOrEmpty(_Filter))
                    {
                        _Filter = string.Empty;
                        if (_FilterType.HasFlag(EditFilterType.AlphaUpperLower)) _Filter += "[A-Z][a-z]";
                        if (_FilterType.HasFlag(EditFilterType.MathSymbols)) _Filter += "+-*/^%=<>.";
                        if (_FilterType.HasFlag(EditFilterType.BracketsAndApostrophe)) _Filter += "()[]{}'";
                    }
                }
                else
                    _Filter = string.Empty;
                break;
        }
        _Text = ParseFilter(_Filter);
    }

    /// <summary>
    /// Keeps the characters found in _Text, compared with _Compare, and sets invalid when any
    /// character is dropped. It never resets invalid, so the caller starts it at false. The result
    /// is converted to _TextCase. A null text gives an empty string.
    /// </summary>
    private string FilterClipText(string text, ref bool invalid)
    {
        string filteredText = string.Empty;
        if (text != null)
        {
            for (int i = 0; i < text.Length; i++)
            {
                string character = text.Substring(i, 1);
                if (string.IsNullOrEmpty(_Text) || _Text.IndexOf(character, 0, _Compare) > -1)
                {
                    filteredText += character;
                }
                else
                {
                    invalid = true;
                }
            }
        }
        switch (_TextCase)
        {
            case CharacterCasing.Upper:
                return filteredText.ToUpper();
            case CharacterCasing.Lower:
                return filteredText.ToLower();
            default:
                return filteredText;
        }
    }

    /// <summary>
    /// Expands each "[x-y]" range into every character from x through y, and leaves all other
    /// characters literal. For example, "[0-9]( )-+" becomes "0123456789( )-+". Brackets that do
    /// not form a range, such as the "[]" in the Search spec, stay as they are. A null filter
    /// returns null.
    /// </summary>
    public static string ParseFilter(string filter)
    {
        if (filter != null)
        {
            filter = FilterParser.Replace(filter, (Match m) =>
            {
                string range = m.Value.Substring(1, m.Value.Length - 2);
                StringBuilder builder = new StringBuilder(256);
                // The loop runs over character codes. A reversed range such as "[Z-A]" therefore
                // expands to nothing.
                for (int c = range.First(); c <= range.Last(); c++)
                {
                    builder.Append((char)c);
                }
                return builder.ToString();
            });
        }
        return filter;
    }

    /// <summary>
    /// Built on first use and shared by all instances. It matches only single-letter or
    /// single-digit ranges.
    /// </summary>
    private static Regex FilterParser
    {
        get
        {
            if (_FilterParser == null)
            {
                _FilterParser = new Regex("(?<letters>\\[[a-zA-Z]-[a-zA-Z]\\])|(?<digits>\\[\\d-\\d\\])", RegexOptions.Singleline);
            }
            return _FilterParser;
        }
    }

    /// <summary>
    /// The filter is initialized before the hook is attached, so _Text is ready when the first
    /// message arrives.
    /// </summary>
    public void Attach(TextBox control)
    {
        ResetToolTip();
        InitFilter();
        EditHook.Attach(control.Handle);
    }

    public void Attach(ComboBox control)
    {
        ResetToolTip();
        InitFilter();
        _HostHandle = control.Handle;
        // The hook goes on the ComboBox's child window of class "EDIT", because that child
        // receives the keystrokes.
        EditHook.Attach(WinDeclarations.FindWindowEx(_HostHandle, IntPtr.Zero, "EDIT", null));
        InitTextCasing();
    }

    public void Attach(IntPtr handle)
    {
        ResetToolTip();
        InitFilter();
        EditHook.Attach(handle);
        InitTextCasing();
    }

    public void Attach(int hWnd)
    {
        ResetToolTip();
        InitFilter();
        EditHook.Attach(hWnd);
        InitTextCasing();
    }

    /// <summary>
    /// The overloads without a filter argument keep whatever _Filter holds, which matters only for
    /// Custom, CronRuleCase and the flag combinations.
    /// </summary>
    public void Attach(TextBox control, EditFilterType filterType, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(control.Handle);
    }

    public void Attach(ComboBox control, EditFilterType filterType, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _ToolTipText = toolTipText;
        _Options = options;
        _HostHandle = control.Handle;
        // _HostHandle is set first, and Attach(IntPtr) leaves it unchanged, so feedback still
        // targets the combo box.
        Attach(WinDeclarations.FindWindowEx(_HostHandle, IntPtr.Zero, "EDIT", null));
    }

    public void Attach(IntPtr handle, EditFilterType filterType, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(handle);
    }

    public void Attach(int hWnd, EditFilterType filterType, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(hWnd);
    }

    /// <summary>
    /// The filter argument is overwritten by InitFilter for the preset types.
    /// </summary>
    public void Attach(TextBox control, EditFilterType filterType, string filter, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _Filter = filter;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(control.Handle);
    }

    public void Attach(ComboBox control, EditFilterType filterType, string filter, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _Filter = filter;
        _ToolTipText = toolTipText;
        _Options = options;
        _HostHandle = control.Handle;
        Attach(WinDeclarations.FindWindowEx(_HostHandle, IntPtr.Zero, "EDIT", null));
    }

    public void Attach(IntPtr handle, EditFilterType filterType, string filter, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _Filter = filter;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(handle);
    }

    public void Attach(int hWnd, EditFilterType filterType, string filter, CharacterCasing textCase = CharacterCasing.Normal, string toolTipText = null, EditFilterOption options = EditFilterOption.None)
    {
        _FilterType = filterType;
        _TextCase = textCase;
        _Filter = filter;
        _ToolTipText = toolTipText;
        _Options = options;
        Attach(hWnd);
    }

    /// <summary>
    /// Clears the host, so later feedback targets the hooked window itself.
    /// </summary>
    public void Detach()
    {
        ResetToolTip();
        EditHook.Detach();
        _HostHandle = IntPtr.Zero;
    }

    public bool IsHooked(int hWnd)
    {
        return IsHooked(new IntPtr(hWnd));
    }

    /// <summary>
    /// Matches only when this instance's hook is on that exact window and reports itself hooked. It
    /// returns false after Dispose.
    /// </summary>
    public bool IsHooked(IntPtr handle)
    {
        if (EditHook != null)
        {
            return EditHook.Handle == handle && EditHook.Hooked;
        }
        return false;
    }

    public string ToolTipText
    {
        get
        {
            return _ToolTipText;
        }
        set
        {
            _ToolTipText = value;
        }
    }

    /// <summary>
    /// Setting the filter re-runs InitFilter, so with a preset type the new value is replaced by
    /// the preset spec.
    /// </summary>
    public string Filter
    {
        get
        {
            return _Filter;
        }
        set
        {
            _Filter = value;
            InitFilter();
        }
    }

    /// <summary>
    /// Takes effect on the window style immediately when a window is already hooked.
    /// </summary>
    public CharacterCasing TextCase
    {
        get
        {
            return _TextCase;
        }
        set
        {
            _TextCase = value;
            InitTextCasing();
        }
    }

    public EditFilterType FilterType
    {
        get
        {
            return _FilterType;
        }
        set
        {
            _FilterType = value;
            InitFilter();
        }
    }

    /// <summary>
    /// Created on first access and then shared by every caller of Default.
    /// </summary>
    public static EditFilter Default => _Default ?? (_Default = new EditFilter());

    public EditFilter()
    {
        _TextCase = CharacterCasing.Normal;
        EditHook = new Ixbetia.WinAGL.Hook();
        EditHook.OnMessage += EditHook_OnMessage;
    }

    private void ResetHost()
    {
        _HostHandle = IntPtr.Zero;
    }

    /// <summary>
    /// Unsubscribes the handler and drops the hook reference without calling Detach. After this,
    /// only IsHooked and Dispose avoid touching EditHook.
    /// </summary>
    public void Dispose()
    {
        if (EditHook != null)
        {
            EditHook.OnMessage -= EditHook_OnMessage;
            EditHook = null;
        }
        _ToolTip?.Dispose();
        _ToolTip = null;
        ResetHost();
        GC.SuppressFinalize(this);
    }
}
