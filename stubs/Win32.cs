// Stand-in for the outside Win32 interop library's shell file operation. FO_DELETE deletes the
// files named in pFrom; the other flags and fields are carried but not acted on.
using System;
using System.IO;

namespace Telerik.TestingFramework.Interop.Win32
{
    public enum ShellFileOperationCode : uint
    {
        FO_DELETE = 3
    }

    [Flags]
    public enum FILEOP_FLAGS : ushort
    {
        FOF_SILENT = 0x4,
        FOF_NOCONFIRMATION = 0x10,
        FOF_ALLOWUNDO = 0x40,
        FOF_NOCONFIRMMKDIR = 0x200,
        FOF_NOERRORUI = 0x400
    }

    public struct HWND
    {
        public IntPtr Handle;

        public static explicit operator HWND(IntPtr handle)
        {
            return new HWND { Handle = handle };
        }
    }

    public struct UINT_PTR
    {
        public IntPtr Value;

        public static explicit operator UINT_PTR(IntPtr value)
        {
            return new UINT_PTR { Value = value };
        }
    }

    public struct SHFILEOPSTRUCT
    {
        public HWND hwnd;
        public ShellFileOperationCode wFunc;
        public string pFrom;
        public string pTo;
        public FILEOP_FLAGS fFlags;
        public UINT_PTR hNameMappings;
    }

    public static class SHELL32
    {
        /// <summary>
        /// pFrom is a list of paths separated by null characters. Returns 0 on success.
        /// </summary>
        public static int SHFileOperation(ref SHFILEOPSTRUCT fileOp)
        {
            if (fileOp.wFunc == ShellFileOperationCode.FO_DELETE)
            {
                foreach (var path in fileOp.pFrom.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    File.Delete(path);
                }
            }

            return 0;
        }
    }
}
