// Stand-in declarations of the MFC, Win32 and CRT types the program reaches by pointer.
using System.Runtime.InteropServices;

internal struct CMapStringToPtr { }
internal struct __POSITION { }
internal struct CWnd { }
internal struct CString { }
internal struct bla { }
internal struct CPropertyPage { }
internal struct czg { }
internal struct d0l { }
internal struct HWND__ { }
internal struct CSimpleStringT { }
internal struct CButton { }
/// <summary>
/// Empty in this stub, unlike the Win32 RECT of four int fields.
/// </summary>
internal struct RECT { }
internal struct CArchive { }
internal struct kt { }
internal struct CPropertySheet { }
internal struct CStringList { internal struct a { } }
internal struct CPtrArray { }
internal struct CListCtrl { }
internal struct CMenu { }
internal struct CGdiObject { }
internal struct CComboBox { }
internal struct CDialog { }
internal struct CPtrList { internal struct a { } }
internal struct CDC { }
internal struct CByteArray { }
