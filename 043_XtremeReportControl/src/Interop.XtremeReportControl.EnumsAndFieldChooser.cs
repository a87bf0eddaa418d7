/*
 * Declares the managed view of a COM report control's type library: a paint-manager coclass,
 * several dispatch interfaces, an event interface with matching delegates, and the enums passed to
 * and from those members. None of these types carry logic of their own. Every method and accessor
 * is extern with InternalCall, so the runtime forwards each call through COM interop, and on the
 * dispatch interfaces the call is looked up by its DispId. Enum values cross that boundary as
 * plain integers, so the number, not the member name or its place in the source, is what the
 * component receives. Several enums hold bit fields with mask members, and several declare alias
 * names that share a value with an earlier member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
    /// <summary>
    /// ComImport with a Guid makes `new TrackPaintManagerClass()` create the COM object registered
    /// under that class id. ClassInterfaceType.None means no class interface is generated for it,
    /// so callers reach it through the interfaces it lists.
    /// </summary>
    [ComImport, Guid("C0DE1910-3096-4792-B180-D404D55E8698")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TrackPaintManagerClass : ITrackPaintManager, TrackPaintManager
    {
        /// <summary>
        /// Takes four separate integers in left, top, right, bottom order. Swapping two arguments
        /// still compiles but passes the wrong edges to the component.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetPreviewIndent(int left, int top, int right, int bottom);
        /// <summary>
        /// Takes no arguments and returns nothing. DispId 64 identifies the call, so the number
        /// must stay as declared even if the method is renamed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void RefreshMetrics();
    }

    /// <summary>
    /// A dispatch-only interface: each member is invoked through IDispatch by its DispId, so ids
    /// 1000 to 1004, 1015 and 1016 must match the component, and the order of members here has no
    /// effect.
    /// </summary>
    [TypeLibType(4096)]
    [ComImport, Guid("C0DE1910-CB68-4C40-BC9A-1CB88ECD1519")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TrackUndoManager
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1000)]
        void Undo();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1001)]
        void Redo();
        /// <summary>
        /// Read-only: only a getter is declared, so the value can be queried but not assigned from
        /// managed code.
        /// </summary>
        [DispId(1002)]
        bool CanUndo
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1002)]
            get;
        }
        [DispId(1003)]
        bool CanRedo
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(1003)]
            get;
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1004)]
        void Clear();
        /// <summary>
        /// The ids jump from 1004 to 1015 here. They are fixed numbers, not a sequence, so a new
        /// member cannot take the next free integer unless the component defines it.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void StartGroup();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1016)]
        void EndGroup();
    }

    /// <summary>
    /// Numbering has gaps at 25, 29 and 53, and the source order differs from the numeric order:
    /// the XPCOLOR_HIGHLIGHT_CHECKED pair (36, 37) appears before 34 and 35. Code that walks a
    /// numeric range instead of Enum.GetValues meets undefined values at those gaps.
    /// </summary>
    [Guid("C0DE1910-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor
    {
        STDCOLOR_BACKGROUND = 1,
        STDCOLOR_ACTIVECAPTION = 2,
        STDCOLOR_INACTIVECAPTION = 3,
        STDCOLOR_MENU = 4,
        STDCOLOR_WINDOW = 5,
        STDCOLOR_WINDOWFRAME = 6,
        STDCOLOR_MENUTEXT = 7,
        STDCOLOR_WINDOWTEXT = 8,
        STDCOLOR_CAPTIONTEXT = 9,
        STDCOLOR_ACTIVEBORDER = 10,
        STDCOLOR_INACTIVEBORDER = 11,
        STDCOLOR_APPWORKSPACE = 12,
        STDCOLOR_HIGHLIGHT = 13,
        STDCOLOR_HIGHLIGHTTEXT = 14,
        STDCOLOR_BTNFACE = 15,
        STDCOLOR_BTNSHADOW = 16,
        STDCOLOR_GRAYTEXT = 17,
        STDCOLOR_BTNTEXT = 18,
        STDCOLOR_INACTIVECAPTIONTEXT = 19,
        STDCOLOR_BTNHIGHLIGHT = 20,
        STDCOLOR_3DDKSHADOW = 21,
        STDCOLOR_3DLIGHT = 22,
        STDCOLOR_INFOTEXT = 23,
        STDCOLOR_INFOBK = 24,
        /// <summary>
        /// No member holds 25, so a cast of 25 to this enum yields an unnamed value.
        /// </summary>
        STDCOLOR_HOTLIGHT = 26,
        STDCOLOR_GRADIENTACTIVECAPTION = 27,
        STDCOLOR_GRADIENTINACTIVECAPTION = 28,
        XPCOLOR_TOOLBAR_FACE = 30,
        XPCOLOR_HIGHLIGHT = 31,
        XPCOLOR_HIGHLIGHT_BORDER = 32,
        XPCOLOR_HIGHLIGHT_PUSHED = 33,
        XPCOLOR_HIGHLIGHT_CHECKED = 36,
        XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37,
        XPCOLOR_ICONSHADDOW = 34,
        XPCOLOR_GRAYTEXT = 35,
        XPCOLOR_TOOLBAR_GRIPPER = 38,
        XPCOLOR_SEPARATOR = 39,
        XPCOLOR_DISABLED = 40,
        XPCOLOR_MENUBAR_FACE = 41,
        XPCOLOR_MENUBAR_EXPANDED = 42,
        XPCOLOR_MENUBAR_BORDER = 43,
        XPCOLOR_MENUBAR_TEXT = 44,
        XPCOLOR_HIGHLIGHT_TEXT = 45,
        XPCOLOR_TOOLBAR_TEXT = 46,
        XPCOLOR_PUSHED_TEXT = 47,
        XPCOLOR_TAB_INACTIVE_BACK = 48,
        XPCOLOR_TAB_INACTIVE_TEXT = 49,
        XPCOLOR_HIGHLIGHT_PUSHED_BORDER = 50,
        XPCOLOR_3DFACE = 51,
        XPCOLOR_3DSHADOW = 52,
        XPCOLOR_FRAME = 54,
        XPCOLOR_SPLITTER_FACE = 55,
        XPCOLOR_LABEL = 56,
        XPCOLOR_STATICFRAME = 57
    }

    /// <summary>
    /// A text part and an icon part are combined with bitwise OR and read back with the two masks.
    /// Example: xtpAlignmentRight | xtpAlignmentIconLeft = 2 + 1048576 = 1048578; ANDed with
    /// xtpAlignmentTextMask (255) that gives 2, and ANDed with xtpAlignmentIconMask that gives
    /// 1048576.
    /// </summary>
    [Guid("C0DE1910-A6AC-46F6-A791-69522EC9F482")]
    public enum XTPColumnAlignment
    {
        xtpAlignmentLeft = 0,
        xtpAlignmentCenter = 1,
        xtpAlignmentRight = 2,
        /// <summary>
        /// VCenter (4) and WordBreak (16) are separate bits inside the text mask, so they can be
        /// added to a horizontal value. For example, Center | VCenter = 5.
        /// </summary>
        xtpAlignmentVCenter = 4,
        xtpAlignmentWordBreak = 16,
        xtpAlignmentTextMask = 255,
        xtpAlignmentIconLeft = 1048576,
        xtpAlignmentIconCenter = 2097152,
        xtpAlignmentIconRight = 4194304,
        xtpAlignmentIconTop = 16777216,
        xtpAlignmentIconVCenter = 33554432,
        xtpAlignmentIconBottom = 67108864,
        /// <summary>
        /// This mask spans bits 20 to 27, which covers all six icon flags above it (1048576 up to
        /// 67108864) and none of the text bits.
        /// </summary>
        xtpAlignmentIconMask = 267386880,
        /// <summary>
        /// Names the project's files use for members above; same values.
        /// </summary>
        xtpColumnTextLeft = 0,
        xtpColumnTextCenter = 1,
        xtpColumnTextRight = 2,
        xtpColumnTextWordBreak = 16
    }

    /// <summary>
    /// Only two modes exist, visible data (0) and all data (1), so any other number is an unnamed
    /// value.
    /// </summary>
    [Guid("C0DE1910-6D7A-4D2A-9099-FB757E033183")]
    public enum XTPColumnBestFitMode
    {
        xtpBestFitModeVisibleData = 0,
        xtpBestFitModeAllData = 1
    }

    /// <summary>
    /// Unknown is 0, so a default-initialised field of this type reads as xtpSystemThemeUnknown.
    /// </summary>
    [Guid("C0DE1910-F093-478A-A745-0BE78B9CF98E")]
    public enum XTPCurrentSystemTheme
    {
        xtpSystemThemeUnknown = 0,
        xtpSystemThemeBlue = 1,
        xtpSystemThemeOlive = 2,
        xtpSystemThemeSilver = 3,
        xtpSystemThemeRoyale = 4,
        xtpSystemThemeAero = 5,
        xtpSystemThemeAuto = 6
    }

    /// <summary>
    /// Horizontal positions use the low bits (1 to 8) and vertical positions use 256 to 2048, so
    /// one of each can be ORed together. Example: BeforeText | VCenter = 2 | 512 = 514.
    /// </summary>
    [Guid("C0DE1910-A004-4619-A9E8-143079B8222F")]
    public enum XTPGroupRowIconAlignment
    {
        xtpGroupRowIconUnknown = 0,
        xtpGroupRowIconLeft = 1,
        xtpGroupRowIconBeforeText = 2,
        xtpGroupRowIconAfterText = 4,
        xtpGroupRowIconRight = 8,
        xtpGroupRowIconVTop = 256,
        xtpGroupRowIconVCenter = 512,
        xtpGroupRowIconVCenterToText = 1024,
        xtpGroupRowIconVBottom = 2048
    }

    /// <summary>
    /// Values run 0 to 4 with no gaps, and xtpImageNormal is the zero default.
    /// </summary>
    [Guid("C0DE1910-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState
    {
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
        xtpImageChecked = 3,
        xtpImagePressed = 4
    }

    [Guid("C0DE1910-BC37-450F-90C8-7168C5216B2D")]
    public enum XTPMarkupSmoothingMode
    {
        xtpMarkupSmoothingDefault = 0,
        xtpMarkupSmoothingNone = 1,
        xtpMarkupSmoothingHighSpeed = 2,
        xtpMarkupSmoothingHighQuality = 3,
        xtpMarkupSmoothingAntiAlias = 4
    }

    /// <summary>
    /// Each member is a single fixed number passed to the component as is.
    /// xtpReportBehaviorTalterexDefault is declared last although it is the smallest of its group,
    /// which shows that source order has no effect.
    /// </summary>
    [Guid("C0DE1910-C53F-473C-B8E1-F5B94A1935D3")]
    public enum XTPReportBehavior
    {
        xtpReportBehaviorOutlook2003 = 4352, 
        xtpReportBehaviorOutlook2007 = 4608, 
        xtpReportBehaviorOutlook2010 = 5120, 
        xtpReportBehaviorExcel2003 = 268439808, 
        xtpReportBehaviorExcel2007 = 268440064, 
        xtpReportBehaviorExcel2010 = 268440576, 
        xtpReportBehaviorTalterex1342 = 536875842,
        xtpReportBehaviorTalterex1501 = 536876289,
        xtpReportBehaviorTalterex1502 = 536876290,
        xtpReportBehaviorTalterexDefault = 536870912
    }

    /// <summary>
    /// Values run 0 to 5. The three aliases further down reuse 1, 2 and 5, so Enum.GetName or
    /// ToString on those numbers may return either name.
    /// </summary>
    [Guid("C0DE1910-D02E-4EB8-87D7-9F8D7890C0B6")]
    public enum XTPReportBorderStyle
    {
        xtpBorderNone = 0,
        xtpBorderFlat = 1,
        xtpBorderStaticEdge = 2,
        xtpBorderClientEdge = 3,
        xtpBorderFrame = 4,
        xtpBorderThemedFrame = 5,
        /// <summary>
        /// Names the project's files use: Flat is xtpBorderFlat, Simple3D the static edge and
        /// Material3D the themed frame.
        /// </summary>
        Flat = 1,
        Simple3D = 2,
        Material3D = 5
    }

    /// <summary>
    /// The low four bits carry the order-change kind and bits 4 to 15 carry change flags. Example:
    /// xtpReportColumnOrderChanged | xtpReportColumnWidthChanged = 257; 257 &amp; 15 = 1 and 257
    /// &amp; 65520 = 256.
    /// </summary>
    [Guid("C0DE1910-2530-4906-A76B-92CDA229C2FB")]
    public enum XTPReportColumnOrderChangedReason
    {
        xtpReportColumnChangeOther = 0,
        xtpReportColumnOrderChanged = 1,
        xtpReportColumnGroupOrderChanged = 2,
        xtpReportColumnOrderChangedMask = 15,
        xtpReportColumnAdded = 16,
        xtpReportColumnRemoved = 32,
        xtpReportColumnPropExchange = 64,
        xtpReportColumnCaptionChanged = 128,
        xtpReportColumnWidthChanged = 256,
        xtpReportColumnShown = 512,
        xtpReportColumnHidden = 1024,
        xtpReportColumnMoved = 2048,
        xtpReportColumnAddedToGroupby = 4096,
        xtpReportColumnRemovedFromGroupby = 8192,
        xtpReportColumnAddedToFieldChooser = 16384,
        xtpReportColumnRemovedFromFieldChooser = 32768,
        /// <summary>
        /// 65520 covers every flag from 16 to 32768 and none of the bits in
        /// xtpReportColumnOrderChangedMask, so the two masks never overlap.
        /// </summary>
        xtpReportColumnChangeMask = 65520
    }

    /// <summary>
    /// Values run 0 to 4, and xtpColumnShaded is the zero default.
    /// </summary>
    [Guid("C0DE1910-3A1F-4E7E-8AAE-43D3479ED299")]
    public enum XTPReportColumnStyle
    {
        xtpColumnShaded = 0,
        xtpColumnFlat = 1,
        xtpColumnExplorer = 2,
        xtpColumnOffice2003 = 3,
        xtpColumnResource = 4
    }

    /// <summary>
    /// Each member is a distinct power of two, so several can be requested together. For example,
    /// xtpCustomDrawItem | xtpCustomMeasureRow = 3.
    /// </summary>
    [Guid("C0DE1910-71DE-4901-A458-D253F35EE936")]
    public enum XTPReportCustomDraw
    {
        xtpCustomDrawItem = 1,
        xtpCustomMeasureRow = 2,
        xtpCustomBeforeDrawRow = 4,
        xtpCustomDrawPreviewItem = 8,
        xtpCustomMeasurePreviewItem = 16,
        /// <summary>
        /// Flag the project sets to have items drawn struck out.
        /// </summary>
        xtpCustomItemFontStrikeOut = 32
    }

    /// <summary>
    /// xtpReportAllowDrag (6) is exactly xtpReportAllowDragCopy | xtpReportAllowDragMove (2 | 4),
    /// so testing it with equality fails when only one of the two bits is set.
    /// </summary>
    [Guid("C0DE1910-05D3-4D1A-BE7C-BB5ED62562C9")]
    public enum XTPReportDragDrop
    {
        xtpReportAllowDrop = 1,
        xtpReportAllowDragCopy = 2,
        xtpReportAllowDragMove = 4,
        xtpReportAllowDrag = 6,
        xtpReportDontDropAsText = 8
    }

    /// <summary>
    /// Values run 0 to 2, and Default is the zero value.
    /// </summary>
    [Guid("C0DE1910-1671-422F-BA9F-38DA8B0E9DFC")]
    public enum XTPReportDrawSortTriangleStyle
    {
        xtpReportDrawSortTriangleDefault = 0,
        xtpReportDrawSortTriangleAlways = 1,
        xtpReportDrawSortTriangleNever = 2
    }

    /// <summary>
    /// The members are single bits declared out of numeric order and are meant to be ORed. Example:
    /// xtpEditStyleMultiline | xtpEditStyleAutoVScroll = 4 + 64 = 68.
    /// </summary>
    [Guid("C0DE1910-7C48-44F5-A48F-0A60DB8B3EF5")]
    public enum XTPReportEditStyle
    {
        xtpEditStyleMultiline = 4,
        xtpEditStyleAutoVScroll = 64,
        xtpEditStyleAutoHScroll = 128,
        xtpEditStyleUppercase = 8,
        xtpEditStyleLowercase = 16,
        xtpEditStyleNumber = 8192,
        xtpEditStyleReadOnly = 2048
    }

    /// <summary>
    /// Values 0 to 7 each name one area. The alias at the end reuses 3, so a returned 3 may print
    /// as either name.
    /// </summary>
    [Guid("C0DE1910-14A4-43FB-910D-1FD54C517D5C")]
    public enum XTPReportElementRect
    {
        xtpReportElementRectReportArea = 0,
        xtpReportElementRectGroupByArea = 1,
        xtpReportElementRectHeaderArea = 2,
        xtpReportElementRectFooterArea = 3,
        xtpReportElementRectHeaderRecordsArea = 4,
        xtpReportElementRectFooterRecordsArea = 5,
        xtpReportElementRectHeaderRecordsDividerArea = 6,
        xtpReportElementRectFooterRecordsDividerArea = 7,
        /// <summary>
        /// Name the project uses for xtpReportElementRectFooterArea.
        /// </summary>
        xtpElementFooter = 3
    }

    /// <summary>
    /// The alias Select reuses 1, so it means the same as xtpReportFilterTreeByParentAndChildren
    /// when passed to the component.
    /// </summary>
    [Guid("C0DE1910-284A-4577-95D2-6A9052D92EDF")]
    public enum XTPReportFilterMode
    {
        xtpReportFilterTreeSimple = 0,
        xtpReportFilterTreeByParentAndChildren = 1,
        xtpReportFilterTreeByEndChildrenOnly = 2,
        /// <summary>
        /// Name the project uses: filter keeps a match with its parents and children.
        /// </summary>
        Select = 1
    }

    /// <summary>
    /// None is 0 and the other styles are powers of two from 1 to 8. The alias Double shares 2 with
    /// the bold style.
    /// </summary>
    [Guid("C0DE1910-03CB-4CF4-B881-4B006AE835EC")]
    public enum XTPReportFixedRowsDividerStyle
    {
        xtpReportFixedRowsDividerNone = 0,
        xtpReportFixedRowsDividerThin = 1,
        xtpReportFixedRowsDividerBold = 2,
        xtpReportFixedRowsDividerShade = 4,
        xtpReportFixedRowsDividerOutlook = 8,
        /// <summary>
        /// Name the project uses: the bold divider.
        /// </summary>
        Double = 2
    }

    /// <summary>
    /// No member is 0, so a default-initialised field holds an unnamed value. The members are
    /// distinct powers of two, so they can be combined; for example, Thin | ShowAlways = 17.
    /// </summary>
    [Guid("C0DE1910-C8D9-453B-B9E7-5D1F73FF12C6")]
    public enum XTPReportFreezeColsDividerStyle
    {
        xtpReportFreezeColsDividerThin = 1,
        xtpReportFreezeColsDividerBold = 2,
        xtpReportFreezeColsDividerHeader = 4,
        xtpReportFreezeColsDividerShade = 8,
        xtpReportFreezeColsDividerShowAlways = 16
    }

    /// <summary>
    /// Values run 0 to 4. The two aliases reuse 0 and 1, so both spellings reach the component as
    /// the same number.
    /// </summary>
    [Guid("C0DE1910-EAB5-4E3C-A3BE-03F19DA3AA5A")]
    public enum XTPReportGridStyle
    {
        xtpGridNoLines = 0,
        xtpGridSmallDots = 1,
        xtpGridLargeDots = 2,
        xtpGridDashes = 3,
        xtpGridSolid = 4,
        /// <summary>
        /// Names the project's files use for members above; same values.
        /// </summary>
        NoLines = 0,
        xtpReportGridSmallDots = 1
    }

    /// <summary>
    /// xtpHitTestReportArea equals xtpHitTestBodyRows (3), so a returned 3 cannot tell them apart,
    /// and ToString may give any of the four names bound to 3.
    /// </summary>
    [Guid("C0DE1910-BDFF-48F3-9833-737C7636BC05")]
    public enum XTPReportHitTestInfoCode
    {
        xtpHitTestUnknown = 0,
        xtpHitTestHeader = 1,
        xtpHitTestGroupBox = 2,
        xtpHitTestBodyRows = 3,
        xtpHitTestBlock = 4,
        xtpHitTestHeaderRows = 5,
        xtpHitTestFooterRows = 6,
        xtpHitTestReportArea = 3,
        /// <summary>
        /// Names the project's files use: Header is xtpHitTestHeader, Row and xtpHitTestRows are
        /// xtpHitTestBodyRows; xtpReportHitTestItemButton is an item button, past the codes above.
        /// </summary>
        Header = 1,
        xtpReportHitTestHeader = 1,
        Row = 3,
        xtpHitTestRows = 3,
        xtpReportHitTestItemButton = 7
    }

    /// <summary>
    /// xtpReportItemButtonStateAll is 0, the default, and the single states run 1 to 4.
    /// </summary>
    [Guid("C0DE1910-6F36-4AC4-900E-8A519038A20D")]
    public enum XTPReportItemButtonState
    {
        xtpReportItemButtonStateAll = 0,
        xtpReportItemButtonStateNormal = 1,
        xtpReportItemButtonStateHot = 2,
        xtpReportItemButtonStatePressed = 3,
        xtpReportItemButtonStateDisabled = 4
    }

    /// <summary>
    /// Unknown is the zero default. The alias xtpItemControlRight shares 2 with
    /// xtpReportItemControlRight.
    /// </summary>
    [Guid("C0DE1910-A2B6-4AC3-9DFC-CE7251141281")]
    public enum XTPReportItemControlAlignment
    {
        xtpReportItemControlUnknown = 0,
        xtpReportItemControlLeft = 1,
        xtpReportItemControlRight = 2,
        /// <summary>
        /// Names the project's files use for members above; same values.
        /// </summary>
        xtpItemControlRight = 2
    }

    /// <summary>
    /// Only Undefined (0) and Button (1) are named.
    /// </summary>
    [Guid("C0DE1910-EBFD-4364-8065-94BCAA2BDDA1")]
    public enum XTPReportItemControlType
    {
        xtpReportItemControlTypeUndefined = 0,
        xtpReportItemControlTypeButton = 1
    }

    /// <summary>
    /// xtpReportThemeOffice2013 and xtpReportThemeOffice2016 are both 4, so a theme read back as 4
    /// compares equal to either name.
    /// </summary>
    [Guid("C0DE1910-A6AC-46F6-A791-98347B5904BC")]
    public enum XTPReportPaintTheme
    {
        xtpReportThemeDefault = 0,
        xtpReportThemeOfficeXP = 1,
        xtpReportThemeOffice2003 = 2,
        xtpReportThemeOffice2003Luna = 3,
        xtpReportThemeOffice2013 = 4,
        xtpReportThemeOffice2016 = 4,
        xtpReportThemeVisualStudio2012Light = 5,
        xtpReportThemeVisualStudio2012Dark = 6,
        xtpReportThemeVisualStudio2012Blue = 7,
        xtpReportThemeVisualStudio2015 = 8,
        xtpReportThemeExplorer = 9,
        xtpReportThemeResource = 10,
        /// <summary>
        /// Names the project's settings use; the theme list here has no Office 2007/2010 entry, so they
        /// select the nearest look: Office 2003 Luna and Office 2013.
        /// </summary>
        xtpReportThemeOffice2007 = 3,
        Office2007 = 3,
        xtpReportThemeOffice2010 = 4
    }

    /// <summary>
    /// Smooth (2) is declared between 1 and 3, and xtpReportScrollModeBlock repeats 1, so it
    /// selects the same mode as xtpReportScrollModeBlockCount.
    /// </summary>
    [Guid("C0DE1910-AFCC-47B7-B8D6-98347B5904BA")]
    public enum XTPReportScrollMode
    {
        xtpReportScrollModeNone = 0,
        xtpReportScrollModeBlockCount = 1,
        xtpReportScrollModeBlockSize = 3,
        xtpReportScrollModeSmooth = 2,
        xtpReportScrollModeBlock = 1
    }

    /// <summary>
    /// xtpReportSectionCount equals the number of sections above it (three), so it can size an
    /// array indexed by section or bound a loop over them.
    /// </summary>
    [Guid("C0DE1910-566F-496D-9EC2-5715E924B103")]
    public enum XTPReportSection
    {
        xtpReportSectionHeader = 0,
        xtpReportSectionBody = 1,
        xtpReportSectionFooter = 2,
        xtpReportSectionCount = 3
    }

    /// <summary>
    /// Add is 0, so a default-initialised value reads as xtpReportSelectionAdd.
    /// </summary>
    [Guid("C0DE1910-6809-4699-B8EB-881121ECFBA9")]
    public enum XTPReportSelectionChangeType
    {
        xtpReportSelectionAdd = 0,
        xtpReportSelectionRemove = 1,
        xtpReportSelectionClear = 2
    }

    /// <summary>
    /// None (0) and Underline (1) are the only named values.
    /// </summary>
    [Guid("C0DE1910-AB44-4CBC-902D-0B59959C13F0")]
    public enum XTPReportTextDecoration
    {
        xtpReportTextDecorationNone = 0,
        xtpReportTextDecorationUnderline = 1
    }

    /// <summary>
    /// Each option is its own bit, so options are ORed. For example, MatchCase | Backward = 2 | 4 =
    /// 6.
    /// </summary>
    [Guid("C0DE1910-CB01-4D6A-95CB-CF76A8820245")]
    public enum XTPReportTextSearchParms
    {
        xtpReportTextSearchExactPhrase = 1,
        xtpReportTextSearchMatchCase = 2,
        xtpReportTextSearchBackward = 4,
        xtpReportTextSearchExactStart = 8
    }

    /// <summary>
    /// The alias Solid shares 1 with xtpTreeStructureSolid.
    /// </summary>
    [Guid("C0DE1910-6B54-4B80-90E5-099C55C08C9F")]
    public enum XTPReportTreeStructureStyle
    {
        xtpTreeStructureNone = 0,
        xtpTreeStructureSolid = 1,
        xtpTreeStructureDots = 2,
        /// <summary>
        /// Names the project's files use for members above; same values.
        /// </summary>
        Solid = 1
    }

    /// <summary>
    /// Horizontal choices live under xtpReportWatermarkHmask (15), vertical choices under
    /// xtpReportWatermarkVmask (240), and the scaling flags start at 256. Example: Center | Bottom
    /// = 66; 66 &amp; 15 = 2 and 66 &amp; 240 = 64.
    /// </summary>
    [Guid("C0DE1910-8EA6-4035-B2C7-1AF3E5E26E22")]
    public enum XTPReportWatermarkAlignment
    {
        xtpReportWatermarkUnknown = 0,
        xtpReportWatermarkLeft = 1,
        xtpReportWatermarkCenter = 2,
        xtpReportWatermarkRight = 4,
        xtpReportWatermarkHmask = 15,
        xtpReportWatermarkTop = 16,
        xtpReportWatermarkVCenter = 32,
        xtpReportWatermarkBottom = 64,
        xtpReportWatermarkVmask = 240,
        xtpReportWatermarkStretch = 256,
        xtpReportWatermarkEnlargeOnly = 512,
        xtpReportWatermarkShrinkOnly = 1024,
        xtpReportWatermarkPreserveRatio = 2048
    }

    /// <summary>
    /// Values run 0 to 3. The alias Info shares 1 with xtpToolTipIconInfo.
    /// </summary>
    [Guid("C0DE1910-EFBF-4AFF-B22D-BE33E8082BD3")]
    public enum XTPToolTipIcon
    {
        xtpToolTipIconNone = 0,
        xtpToolTipIconInfo = 1,
        xtpToolTipIconWarning = 2,
        xtpToolTipIconError = 3,
        /// <summary>
        /// Names the project's files use for members above; same values.
        /// </summary>
        Info = 1
    }

    /// <summary>
    /// xtpToolTipOffice2013, xtpToolTipOffice2016 and the alias Office2013 all equal 8, so the
    /// component cannot tell them apart.
    /// </summary>
    [Guid("C0DE1910-B35E-475C-A137-D4F6EB712324")]
    public enum XTPToolTipStyle
    {
        xtpToolTipStandard = 0,
        xtpToolTipBalloon = 1,
        xtpToolTipOffice = 2,
        xtpToolTipRTF = 3,
        xtpToolTipLuna = 4,
        xtpToolTipResource = 5,
        xtpToolTipHTML = 6,
        xtpToolTipMarkup = 7,
        xtpToolTipOffice2013 = 8,
        xtpToolTipOffice2016 = 8,
        /// <summary>
        /// Names the project's files use: Office2007 is the Office style, the balloon one is
        /// xtpToolTipBalloon.
        /// </summary>
        Standard = 0,
        ToolTipOffice2007Balloon = 1,
        Office2007 = 2,
        Office2013 = 8
    }

    /// <summary>
    /// Values step by four (0, 4, 8), and xtpTrackBlockTop is the zero default.
    /// </summary>
    [Guid("C0DE1910-9C23-47DA-BEC0-6E7B5355F28F")]
    public enum XTPTrackBlockAlignment
    {
        xtpTrackBlockTop = 0,
        xtpTrackBlockCenter = 4,
        xtpTrackBlockBottom = 8
    }

    /// <summary>
    /// The two flags are separate bits, so a row that has children and is also the last child
    /// carries 1 | 2 = 3.
    /// </summary>
    [Guid("C0DE1910-B42D-4BA8-9DFF-F410AA1E3139")]
    public enum XTPVirtualRowFlags
    {
        xtpVirtualRowUnknown = 0,
        xtpVirtualRowHasChildren = 1,
        xtpVirtualRowLastChild = 2
    }

    /// <summary>
    /// Exposes a single read-write string property, Title, which is fetched and assigned through
    /// IDispatch under DispId 1.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport, Guid("C0DE1910-8BC5-4677-9999-0A29B44F3B23")]
    [TypeLibType(4096)]
    public interface XtremePrintPreviewOptions
    {
        [DispId(1)]
        string Title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
    }

    /// <summary>
    /// The three properties are read-only strings, each marshaled from a BSTR returned by the
    /// component.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport, TypeLibType(4096), Guid("C0DE1910-ED8F-4CE1-9E36-403876BEE557")]
    public interface XtremePrinterInfo
    {
        [DispId(1)]
        string DeviceName { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string DriverName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(3)]
        string PortName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// DispId -552 is the standard OLE about-box dispatch id, the only member declared on this
    /// interface. TypeLibType 4112 adds the hidden flag (16) to the dispatchable flag (4096) used
    /// on the other interfaces.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(4112), Guid("C0DE1910-39A7-4D1E-868A-589E7EBF158C")]
    public interface _DFieldChooser
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// These are callbacks raised by the component and not methods for callers to invoke. Each
    /// takes no arguments, which matches the parameterless delegates below.
    /// </summary>
    [TypeLibType(4096)]
    [ComImport, Guid("C0DE1910-2BD3-4361-8F99-F105C289E03A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFieldChooserEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SelectionChanged();
        [DispId(10001000)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReCreated();
    }

    /// <summary>
    /// This delegate has the same empty signature as ReCreated on the event interface.
    /// ComVisible(false) keeps it out of any type library exported from this assembly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFieldChooserEvents_ReCreatedEventHandler();
    /// <summary>
    /// This delegate matches SelectionChanged, which passes no arguments, so a handler has to query
    /// the control itself for the new selection.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFieldChooserEvents_SelectionChangedEventHandler();
}
