// Stand-in declarations of the MFC, Win32 and CRT types the program reaches by pointer.
using System.Runtime.InteropServices;

internal struct a6j { }
internal struct a9n { }
internal struct acg { }
internal struct bjy { }
internal struct bla { }
internal struct cve { }
internal struct czg { }
internal struct d0l { }
internal struct d4x { }
internal struct dw9 { }
internal struct e3y { }
internal struct ffp { }
internal struct fz { }
internal struct kt { }
