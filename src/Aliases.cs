// The upper-case *_COMMONAPP spellings are the same types as their lower-case twins.
global using A9N_COMMONAPP = a9n;
global using B3D_COMMONAPP = b3d;
global using BJY_COMMONAPP = bjy;
global using BSD_COMMONAPP = bnc;
global using CHR_COMMONAPP = chr;
global using D4X_COMMONAPP = d4x;
global using E3Y_COMMONAPP = e3y;
global using FFI_COMMONAPP = ffi;
global using FFP_COMMONAPP = ffp;
global using KQ_COMMONAPP = kq;
global using ACG_COMMONAPP = acg;
global using B3V_COMMONAPP = b3v;
global using EGI_COMMONAPP = egi;
