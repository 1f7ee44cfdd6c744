// The upper-case *_COMMONAPP spellings are the same types as the names they stand for.
global using BSD_COMMONAPP = bnc;
global using CHR_COMMONAPP = chr;
global using FFI_COMMONAPP = ffi;
global using KQ_COMMONAPP = kq;
global using B3V_COMMONAPP = b3v;
