using System;
using System.Security;

namespace TortaTec.Common
{
    /// <summary>
    /// Values are the Win32 idHook codes passed to SetWindowsHookEx, so each number must stay as
    /// written.
    /// </summary>
    public enum HookType
    {
        WH_JOURNALRECORD = 0,
        WH_JOURNALPLAYBACK = 1,
        WH_KEYBOARD = 2,
        WH_GETMESSAGE = 3,
        WH_CALLWNDPROC = 4,
        WH_CBT = 5,
        WH_SYSMSGFILTER = 6,
        WH_MOUSE = 7,
        WH_HARDWARE = 8,
        WH_DEBUG = 9,
        WH_SHELL = 10,
        WH_FOREGROUNDIDLE = 11,
        WH_CALLWNDPROCRET = 12,
        /// <summary>
        /// Low-level hooks are called on the thread that installed them, which needs a message
        /// loop.
        /// </summary>
        WH_KEYBOARD_LL = 13,
        WH_MOUSE_LL = 14,
        
    }
    /// <summary>
    /// Specifies the state of icon to retrieve from the system image lists.
    /// </summary>
    [Flags]
    public enum ImageListDrawItemConstants
    {
        /// <summary>
        /// ILD_NORMAL is zero, so HasFlag(ILD_NORMAL) is always true; compare with zero instead.
        /// </summary>
        ILD_NORMAL = 0x00000000,
        ILD_TRANSPARENT = 0x00000001,
        ILD_BLEND25 = 0x00000002,
        ILD_SELECTED = 0x00000004,
        ILD_MASK = 0x00000010,
        ILD_IMAGE = 0x00000020,
        ILD_ROP = 0x00000040,
        ILD_PRESERVEALPHA = 0x00001000,
        ILD_SCALE = 0x00002000,
        ILD_DPISCALE = 0x00004000,

    }

    /// <summary>
    /// ILS_ bits describe draw state and are kept apart from the ILD_ style bits.
    /// </summary>
    [Flags]
    public enum ImageListDrawStateConstants
    {
        ILS_NORMAL = 0x00000000,
        ILS_GLOW = 0x00000001,
        ILS_SHADOW = 0x00000002,
        ILS_SATURATE = 0x00000004,
        ILS_ALPHA = 0x00000008,

    }

    /// <summary>
    /// Specifies how icons should be retrieved from the shell through SHGetFileInfo method.
    /// </summary>
    [Flags]
    public enum ShellIconStateConstants
    {
        /// <summary>
        /// Each bit is ORed into the SHGetFileInfo flags; Normal adds no bit.
        /// </summary>
        ShellIconStateNormal = 0x0,
        ShellIconStateLinkOverlay = 0x00008000,        
        ShellIconStateSelected = 0x00010000,
        ShellIconStateOpen = 0x000000002,
        ShellIconAddOverlays = 0x00000020,
    }

    /// <summary>
    /// Specifies the requested system image list size.
    /// </summary>
    public enum SysImageListSize
    {
        /// <summary>
        /// 32x32 pixels.
        /// </summary>
        largeIcons = 0x0,
        /// <summary>
        /// 16x16 pixels. 
        /// </summary>
        smallIcons = 0x1,
        /// <summary>
        /// 48x48 pixels. (Windows XP and later) 
        /// </summary>
        extraLargeIcons = 0x2,
        /// <summary>
        /// 256x256 pixels.
        /// </summary>
        jumbo = 0x4,
        
    }
}
