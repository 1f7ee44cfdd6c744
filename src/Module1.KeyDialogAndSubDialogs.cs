/*
 * Reads and writes fields of raw structures at fixed byte offsets (ints, pointers, UTF-16 text)
 * and runs dialog handlers built on those fields. The central part is NetworkKeyDialog. f caches
 * control handles and copies the original text and flag into an entry embedded at offset 20, and e
 * pushes that entry into the controls with masking on. Further handlers adjust enabling and
 * visibility, and a(NetworkKeyDialog*) reports whether the entry differs from the original copy.
 * Other page types bind controls through fsw exchange calls, and many of their handlers call
 * a((aas*)self, 1), which forwards nothing until the page's fields at 120 and 128 are set. Offsets
 * are shared between methods, so a layout change must reach every reader of that offset.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// Returns the pointer stored at offset 4, which is where a(c1g.b*, ab.a*, c1g*) writes its node
  /// argument.
  /// </summary>
  internal static unsafe ab.a* b(c1g.b* self)
  {
      return (ab.a*)*(int*)((sbyte*)self + 4);
  }

  /// <summary>
  /// Fills a two-int din: the first int comes from *first and the second is the pointer that second
  /// points to, stored as an int. a(din*) reads back the first.
  /// </summary>
  internal static unsafe din* a(din* self, int* first, RECT** second)
  {
      *(int*)self = *first;
      *(int*)((sbyte*)self + 4) = *(int*)second;
      return self;
  }

  internal static unsafe ek1* a(ek1* self)
  {
      *(int*)self = 0;
      return self;
  }

  internal static unsafe pu* a(pu* self)
  {
      *(int*)self = 0;
      return self;
  }

  /// <summary>
  /// The ab.a accessors below share one layout: pointer slots at offsets 0, 4 and 8 (h, g, f), an
  /// eight-byte din at 12 (e), and single bytes at 20 (d) and 21 (i).
  /// </summary>
  internal static unsafe sbyte* i(ab.a* self)
  {
      return (sbyte*)((sbyte*)self + 21);
  }

  internal static unsafe ab.a** h(ab.a* self)
  {
      return (ab.a**)self;
  }

  internal static unsafe ab.a** g(ab.a* self)
  {
      return (ab.a**)((sbyte*)self + 4);
  }

  internal static unsafe ab.a** f(ab.a* self)
  {
      return (ab.a**)((sbyte*)self + 8);
  }

  internal static unsafe din* e(ab.a* self)
  {
      return (din*)((sbyte*)self + 12);
  }

  /// <summary>
  /// Reads the int at offset 28 and reinterprets it as unsigned, so a negative stored value comes
  /// back as a large uint.
  /// </summary>
  internal static unsafe uint b(c1g* self)
  {
      return (uint)(*(int*)((sbyte*)self + 28));
  }

  internal static unsafe int* a(din* self)
  {
      return (int*)self;
  }

  [SpecialName]
  internal static unsafe bzp* a(bzp* self, bzp* other)
  {
      return self;
  }

  internal static unsafe void a(ahb* self, ab.a* node, uint count)
  {
      t((void*)node);
  }

  internal static unsafe void a(ahb* self, ab.a* node)
  {
  }

  internal static unsafe void a(frz* self, ab.a** node)
  {
  }

  /// <summary>
  /// Clears the first word, stores node at offset 4, then overwrites the first word with owner's
  /// first word. When owner is null, am is called before that read.
  /// </summary>
  internal static unsafe c1g.b* a(c1g.b* self, ab.a* node, c1g* owner)
  {
      *(int*)self = 0;
      *(int*)((sbyte*)self + 4) = (int)node;
      if (owner == null)
      {
          am();
      }
      *(int*)self = *(int*)owner;
      return self;
  }

  /// <summary>
  /// d and c both return self after kna or kmy. kmx applies kmy to a c1g.c through the c1g.b view.
  /// </summary>
  internal static unsafe c1g.b* d(c1g.b* self)
  {
      kna(self);
      return self;
  }

  internal static unsafe c1g.b* c(c1g.b* self)
  {
      kmy(self);
      return self;
  }

  internal static unsafe sbyte* d(ab.a* self)
  {
      return (sbyte*)((sbyte*)self + 20);
  }

  internal static unsafe uint a(c1g* self)
  {
      return 536870911u;
  }

  internal static unsafe c1g.c* kmx(c1g.c* self)
  {
      kmy((c1g.b*)self);
      return self;
  }

  /// <summary>
  /// Allocates four bytes with e, stores self's address in them and writes the block's address into
  /// self's first word, so each points at the other. When e returns null, self's first word becomes
  /// null. done is set only once the try body finishes, so the finally block hands the block to b
  /// only if an exception left the body early.
  /// </summary>
  internal static unsafe ab* a(ab* self, kq* source, bzp* allocator)
  {
      void* memory = e(4u);
      dft* result;
      dft* pending = (dft*)memory;
      bool done = false;
      try
      {
          if (memory != null)
          {
              *(int*)memory = (int)self;
              result = (dft*)memory;
          }
          else
          {
              result = null;
          }
          done = true;
      }
      finally
      {
          if (!done)
          {
              b((void*)pending, memory);
          }
      }

      *(int*)self = (int)result;
      return self;
  }

  internal static unsafe uint kmw(bzp* self)
  {
      return 536870911u;
  }

  internal static unsafe void a(frz* self, ab.a** target, ab.a** source)
  {
      if (target != null)
      {
          *(int*)target = *(int*)source;
      }
  }

  /// <summary>
  /// Same allocate-and-link sequence as a(ab*, kq*, bzp*), written into an e3t.
  /// </summary>
  internal static unsafe e3t* a(e3t* self, kq source, bzp* allocator)
  {
      void* memory = e(4u);
      dft* result;
      dft* pending = (dft*)memory;
      bool done = false;
      try
      {
          if (memory != null)
          {
              *(int*)memory = (int)self;
              result = (dft*)memory;
          }
          else
          {
              result = null;
          }
          done = true;
      }
      finally
      {
          if (!done)
          {
              b((void*)pending, memory);
          }
      }

      *(int*)self = (int)result;
      return self;
  }

  /// <summary>
  /// Same allocate-and-link sequence again, written into a ci1.
  /// </summary>
  internal static unsafe ci1* a(ci1* self, bzp* allocator)
  {
      void* memory = e(4u);
      dft* result;
      dft* pending = (dft*)memory;
      bool done = false;
      try
      {
          if (memory != null)
          {
              *(int*)memory = (int)self;
              result = (dft*)memory;
          }
          else
          {
              result = null;
          }
          done = true;
      }
      finally
      {
          if (!done)
          {
              b((void*)pending, memory);
          }
      }

      *(int*)self = (int)result;
      return self;
  }

  internal static unsafe void a(ab.a* self)
  {
  }

  internal static unsafe void a(ab.a** self)
  {
  }

  /// <summary>
  /// Swaps two bytes through a temporary; when both pointers are equal, nothing is done.
  /// </summary>
  internal static unsafe void a(sbyte* left, sbyte* right)
  {
      if (left != right)
      {
          sbyte temp = *left;
          *left = *right;
          *right = temp;
      }
  }

  internal static unsafe frz* a(frz* self, bzp* allocator)
  {
      return self;
  }

  internal static unsafe ahb* a(ahb* self, bzp* allocator)
  {
      return self;
  }

  /// <summary>
  /// Copies the pointer from source into target only when target is non-null; the same rule holds
  /// in the frz overload above.
  /// </summary>
  internal static unsafe void a(ab.a** target, ab.a** source)
  {
      if (target != null)
      {
          *(int*)target = *(int*)source;
      }
  }

  internal static unsafe ffi* a(ffi* self, bzp* allocator)
  {
      return self;
  }

  internal static unsafe e7w* h(fc6* self)
  {
      return (e7w*)((sbyte*)self + 112);
  }

  internal static unsafe void g(fc6* self)
  {
      b((dzf*)((sbyte*)self + 108));
  }

  internal static unsafe void f(fc6* self)
  {
      b((e7w*)((sbyte*)self + 132), 0, -1);
  }

  /// <summary>
  /// Resets the fc6 record. Int fields go to 0, each CSimpleStringT member is passed to c, and the
  /// byte at 80 is cleared. The int at 104 is set to 1 rather than 0. Last, the e7w at 132 gets
  /// b(…, 0, -1), the same call f makes on its own.
  /// </summary>
  internal static unsafe void d(fc6* self)
  {
      *(int*)((sbyte*)self + 4) = 0;
      c((CSimpleStringT*)((sbyte*)self + 12));
      c((CSimpleStringT*)((sbyte*)self + 16));
      c((CSimpleStringT*)((sbyte*)self + 20));
      *(int*)((sbyte*)self + 24) = 0;
      *(int*)((sbyte*)self + 28) = 0;
      *(int*)((sbyte*)self + 32) = 0;
      *(int*)((sbyte*)self + 36) = 0;
      c((CSimpleStringT*)((sbyte*)self + 40));
      c((CSimpleStringT*)((sbyte*)self + 52));
      c((CSimpleStringT*)((sbyte*)self + 44));
      c((CSimpleStringT*)((sbyte*)self + 48));
      c((CSimpleStringT*)((sbyte*)self + 56));
      *(int*)((sbyte*)self + 60) = 0;
      *(int*)((sbyte*)self + 64) = 0;
      c((CSimpleStringT*)((sbyte*)self + 68));
      *(int*)((sbyte*)self + 72) = 0;
      *(int*)((sbyte*)self + 76) = 0;
      *(sbyte*)((sbyte*)self + 80) = 0;
      *(int*)((sbyte*)self + 84) = 0;
      *(int*)((sbyte*)self + 96) = 0;
      *(int*)((sbyte*)self + 88) = 0;
      *(int*)((sbyte*)self + 100) = 0;
      *(int*)((sbyte*)self + 92) = 0;
      *(int*)((sbyte*)self + 104) = 1;
      b((e7w*)((sbyte*)self + 132), 0, -1);
  }

  /// <summary>
  /// Works on the dzf at offset 108, first pairing it with the e7w at 132 and then calling a with
  /// 3. g passes the same dzf to b.
  /// </summary>
  internal static unsafe void b(fc6* self)
  {
      dzf* state = (dzf*)((byte*)self + 108);
      a(state, (e7w*)((byte*)self + 132));
      a(state, 3);
  }

  /// <summary>
  /// Binds eleven controls to CWnd members laid out 84 bytes apart, from 176 to 1016. Each call
  /// pairs a control ID with the member at that offset, so inserting a member shifts every later
  /// offset.
  /// </summary>
  internal static unsafe void a(fo4* self, fsw* exchange)
  {
      a(exchange, 4016, (CWnd*)((byte*)self + 176));
      a(exchange, 4050, (CWnd*)((byte*)self + 260));
      a(exchange, 4109, (CWnd*)((byte*)self + 344));
      a(exchange, 4039, (CWnd*)((byte*)self + 428));
      a(exchange, 4107, (CWnd*)((byte*)self + 512));
      a(exchange, 4030, (CWnd*)((byte*)self + 596));
      a(exchange, 4021, (CWnd*)((byte*)self + 680));
      a(exchange, 4053, (CWnd*)((byte*)self + 764));
      a(exchange, 4112, (CWnd*)((byte*)self + 848));
      a(exchange, 4110, (CWnd*)((byte*)self + 932));
      a(exchange, 4111, (CWnd*)((byte*)self + 1016));
  }

  internal static unsafe eyf* a(fo4* self)
  {
      return a7l();
  }

  /// <summary>
  /// Calls g before handing self to e as a CPropertyPage and returns e's result. b follows the same
  /// g-first order before kfh.
  /// </summary>
  internal static unsafe int f(fo4* self)
  {
      g(self);
      return e((CPropertyPage*)self);
  }

  internal static unsafe void e(fo4* self)
  {
      a((MainSheet*)j(i(*(int*)((sbyte*)self + 32))), 1011u);
  }

  internal static unsafe void b(fo4* self)
  {
      g(self);
      kfh((BasePage*)self);
  }

  /// <summary>
  /// Reads a pointer from offset 1100. Only when it is non-null is b applied to the dzf at offset
  /// 108 inside the pointed-to object, the offset the fc6 methods use for their dzf. d runs for the
  /// page in every case.
  /// </summary>
  internal static unsafe void knf(fo4* self)
  {
      uint buffer = (uint)(*(int*)((byte*)self + 1100));
      if (buffer != 0u)
      {
          b((dzf*)(buffer + 108u));
      }
      d((BasePage*)self);
  }

  internal static unsafe int khg(e7w* self)
  {
      return *(int*)((sbyte*)self + 8);
  }

  /// <summary>
  /// The entry starts at 20 and its text at entry+32, so self+52 is the edited text that
  /// a(NetworkKeyDialog*) compares with the original at 200.
  /// </summary>
  internal static unsafe char* h(NetworkKeyDialog* self)
  {
      return (char*)((sbyte*)self + 52);
  }

  /// <summary>
  /// Sets the int at 188, the field that c and b set to 1 and 0 before calling c on the window
  /// handle at 8.
  /// </summary>
  internal static unsafe void d(NetworkKeyDialog* self, int value)
  {
      *(int*)((sbyte*)self + 188) = value;
  }

  /// <summary>
  /// Looks up controls 4067, 4068, 4036 and 4035 through the window handle at 8 and caches them in
  /// the entry at entry+4, +12, +8 and +16. It copies the int at 196 into entry+20 and clears
  /// entry+28. It then copies the original text at 200 and flag at 192 into the entry, so later
  /// edits can be compared with those originals.
  /// </summary>
  internal static unsafe void f(NetworkKeyDialog* self)
  {
      *(int*)((sbyte*)self + 24) = (int)d(*(int*)((sbyte*)self + 8), 4067);
      *(int*)((sbyte*)self + 32) = (int)d(*(int*)((sbyte*)self + 8), 4068);
      *(int*)((sbyte*)self + 28) = (int)d(*(int*)((sbyte*)self + 8), 4036);
      *(int*)((sbyte*)self + 36) = (int)d(*(int*)((sbyte*)self + 8), 4035);
      *(int*)((sbyte*)self + 40) = *(int*)((sbyte*)self + 196);
      *(int*)((sbyte*)self + 48) = 0;
      a(self, (NetworkKeyDialog.a*)((sbyte*)self + 20), (char*)((sbyte*)self + 200), *(int*)((sbyte*)self + 192));
  }

  internal static unsafe void a(NetworkKeyDialog* self, NetworkKeyDialog.a* entry, char* text, int flag)
  {
      // Scans for the terminating zero UTF-16 unit; an empty string leaves end at text.
      char* end = text;
      if (*(short*)text != 0)
      {
          do
          {
              end = (char*)((sbyte*)end + sizeof(short));
          }
          while (*(short*)end != 0);
      }
      // Length in characters is the byte distance halved. For "abc", end moves 6 bytes, giving 3,
      // and length + 1 = 4 units are copied so the terminator comes along.
      uint length = (uint)(int)((sbyte*)end - (sbyte*)text >> 1);
      // The destination at entry+32 holds 65 wide characters. The next write zeroes entry+160,
      // which is element 64, the last of those 65, so the buffer ends in a zero even when the
      // source is longer.
      a((char*)((sbyte*)entry + 32), 65u, text, length + 1u);
      *(short*)((sbyte*)entry + 160) = 0;
      *(int*)((sbyte*)entry + 24) = flag;
  }

  /// <summary>
  /// Puts the entry text into control 4067, masks both edit controls and sends code 185 with zero
  /// arguments to 4067. It sets 4056's check state to 1 when the int at 16 is nonzero and to 0
  /// otherwise. It then passes the entry to e, and to a with both update flags set.
  /// </summary>
  internal static unsafe void e(NetworkKeyDialog* self)
  {
      a(*(int*)((sbyte*)self + 24), (char*)((sbyte*)self + 52));
      a(self, (HWND__*)*(int*)((sbyte*)self + 24), 1);
      a(self, (HWND__*)*(int*)((sbyte*)self + 28), 1);
      a(*(int*)((sbyte*)self + 24), 185u, 0u, 0);
      int checkState;
      if (*(int*)((sbyte*)self + 16) == 0)
      {
          checkState = 0;
      }
      else
      {
          checkState = 1;
      }
      a(*(int*)((sbyte*)self + 8), 4056, (uint)checkState);
      NetworkKeyDialog* entry = (NetworkKeyDialog*)((sbyte*)self + 20);
      e(self, (NetworkKeyDialog.a*)entry);
      a(self, (NetworkKeyDialog.a*)entry, 1, 1);
  }

  internal static unsafe void d(NetworkKeyDialog* self, NetworkKeyDialog.a* entry)
  {
      if (entry != null)
      {
          int visible;
          int enabled = 1;
          // enabled stays 1 unless entry+20 is zero; entry+20 holds the value f copied from offset
          // 196.
          if (*(int*)((sbyte*)entry + 20) == 0)
          {
              enabled = 0;
          }
          f(*(int*)((sbyte*)entry + 4), enabled);
          f(*(int*)((sbyte*)entry + 8), enabled);
          // Control 4056 is enabled only while entry+28 is zero; a(self, entry, …) sets entry+28
          // to 1 when the flag at entry+24 is set.
          f(d(*(int*)((sbyte*)self + 8), 4056), *(int*)((sbyte*)entry + 28) == 0 ? 1 : 0);
          // The windows at entry+16 and entry+12 (controls 4035 and 4068) are shown with 5 only
          // when both entry+28 and entry+24 are zero, and get 0 otherwise. A zero handle is
          // skipped.
          if (*(int*)((sbyte*)entry + 28) == 0 && *(int*)((sbyte*)entry + 24) == 0)
          {
              visible = 1;
          }
          else
          {
              visible = 0;
          }
          uint firstWindow = (uint)(*(int*)((sbyte*)entry + 16));
          if (firstWindow != 0u)
          {
              int showCommand;
              if (visible == 0)
              {
                  showCommand = 0;
              }
              else
              {
                  showCommand = 5;
              }
              b(firstWindow, showCommand);
          }
          uint secondWindow = (uint)(*(int*)((sbyte*)entry + 12));
          if (secondWindow != 0u)
          {
              int showCommand;
              if (visible == 0)
              {
                  showCommand = 0;
              }
              else
              {
                  showCommand = 5;
              }
              b(secondWindow, showCommand);
          }
      }
  }

  /// <summary>
  /// Sends code 204 with 42 when masked is nonzero and with 0 otherwise, so the same call turns
  /// masking on and off.
  /// </summary>
  internal static unsafe void a(NetworkKeyDialog* self, HWND__* control, int masked)
  {
      int passwordChar;
      if (masked == 0)
      {
          passwordChar = 0;
      }
      else
      {
          passwordChar = 42;
      }
      a(control, 204u, (uint)passwordChar, 0);
  }

  /// <summary>
  /// Routes by control ID: 4036 goes to b(self, entry), 4067 goes to c(self, entry), and any other
  /// ID is ignored.
  /// </summary>
  internal static unsafe void c(NetworkKeyDialog* self, int controlId)
  {
      if (controlId != 4036)
      {
          if (controlId == 4067)
          {
              c(self, (NetworkKeyDialog.a*)((sbyte*)self + 20));
          }
      }
      else
      {
          b(self, (NetworkKeyDialog.a*)((sbyte*)self + 20));
      }
  }

  /// <summary>
  /// When the flag at entry+24 is set, both edit controls get code 177 through b(self, id),
  /// entry+28 becomes 1 and control 4056 is disabled. Otherwise each control whose update flag is
  /// nonzero receives the entry text, entry+28 returns to 0 and 4056 is enabled. In both branches,
  /// both controls then receive code 185 with zero arguments.
  /// </summary>
  internal static unsafe void a(NetworkKeyDialog* self, NetworkKeyDialog.a* entry, int updateFirst, int updateSecond)
  {
      if (entry != null)
      {
          if (*(int*)((sbyte*)entry + 24) != 0)
          {
              b(self, 4067);
              b(self, 4036);
              *(int*)((sbyte*)entry + 28) = 1;
              f(d(*(int*)((sbyte*)self + 8), 4056), 0);
          }
          else
          {
              if (updateFirst != 0)
              {
                  a(*(int*)((sbyte*)entry + 4), (char*)((sbyte*)entry + 32));
              }
              if (updateSecond != 0)
              {
                  a(*(int*)((sbyte*)entry + 8), (char*)((sbyte*)entry + 32));
              }
              *(int*)((sbyte*)entry + 28) = 0;
              f(d(*(int*)((sbyte*)self + 8), 4056), 1);
          }
          a(*(int*)((sbyte*)entry + 4), 185u, 0u, 0);
          a(*(int*)((sbyte*)entry + 8), 185u, 0u, 0);
      }
  }

  /// <summary>
  /// The control is looked up for any ID, but only 4036 and 4067 reach a(self, control), which
  /// sends code 177 with 0 and -1.
  /// </summary>
  internal static unsafe void b(NetworkKeyDialog* self, int controlId)
  {
      HWND__* control = d(*(int*)((sbyte*)self + 8), controlId);
      if (controlId == 4036 || controlId == 4067)
      {
          a(self, control);
      }
  }

  internal static unsafe void a(NetworkKeyDialog* self, HWND__* control)
  {
      b(control, 177u, 0u, -1);
  }

  /// <summary>
  /// Reads 4056's check state and stores it at 16, where e reads it, then passes it to a with the
  /// entry. d(self, entry) afterwards recomputes enabling and visibility from the updated entry.
  /// </summary>
  internal static unsafe void d(NetworkKeyDialog* self)
  {
      uint checkState = (uint)a(*(int*)((sbyte*)self + 8), 4056);
      *(int*)((sbyte*)self + 16) = (int)checkState;
      NetworkKeyDialog* entry = (NetworkKeyDialog*)((sbyte*)self + 20);
      a(self, (int)checkState, (NetworkKeyDialog.a*)entry, 1);
      d(self, (NetworkKeyDialog.a*)entry);
  }

  /// <summary>
  /// A zero result from a(self, entry) sets 188 to 1 and calls c on the window handle with 1. A
  /// nonzero result goes to a(self, result), and 188 is left unchanged.
  /// </summary>
  internal static unsafe void c(NetworkKeyDialog* self)
  {
      int result = a(self, (NetworkKeyDialog.a*)((sbyte*)self + 20));
      if (result == 0)
      {
          *(int*)((sbyte*)self + 188) = 1;
          c(*(int*)((sbyte*)self + 8), 1);
      }
      else
      {
          a(self, result);
      }
  }

  internal static unsafe void b(NetworkKeyDialog* self)
  {
      *(int*)((sbyte*)self + 188) = 0;
      c(*(int*)((sbyte*)self + 8), 0);
  }

  /// <summary>
  /// Returns 1 when the entry differs from the copy made in f and 0 when it matches. Different
  /// flags (44 vs 192) count as a change, and equal nonzero flags count as unchanged without
  /// looking at the text. Only when both flags are 0 are the strings at 52 and 200 compared unit by
  /// unit. Example: "ab" vs "ab" reaches the shared zero and returns 0, while "ab" vs "ac" stops at
  /// the second unit and returns 1.
  /// </summary>
  internal static unsafe int a(NetworkKeyDialog* self)
  {
      int stored = *(int*)((sbyte*)self + 44);
      if (stored != *(int*)((sbyte*)self + 192))
      {
          return 1;
      }

      if (stored != 0)
      {
          return 0;
      }
      short* original = (short*)((sbyte*)self + 200);
      short* current = (short*)((sbyte*)self + 52);
      while (*current == *original)
      {
          if (*current == 0)
          {
              return 0;
          }
          current++;
          original++;
      }
      return 1;
  }

  /// <summary>
  /// A null position calls at; otherwise the CString is taken from 8 bytes into the position
  /// record.
  /// </summary>
  internal static unsafe CString* b(CStringList* self, __POSITION* item)
  {
      if (item == null)
      {
          at();
      }
      return (CString*)((sbyte*)item + 8);
  }

  /// <summary>
  /// True when the first int is zero; knh applies the same test to dv.bc.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool kng(dv.b2* self)
  {
      return (byte)(*(int*)self == 0 ? 1 : 0) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool knh(dv.bc* self)
  {
      return (byte)(*(int*)self == 0 ? 1 : 0) != 0;
  }

  /// <summary>
  /// Each akm wrapper below passes the handle stored at offset 32, a fixed code and two arguments
  /// to a, and returns a's result unchanged. The overloads differ only in the code and in whether
  /// the last argument is zero, an int or a pointer.
  /// </summary>
  internal static unsafe int b(akm* self)
  {
      return a(*(int*)((sbyte*)self + 32), 395u, 0u, 0);
  }

  internal static unsafe int a(akm* self)
  {
      return a(*(int*)((sbyte*)self + 32), 392u, 0u, 0);
  }

  internal static unsafe int a(akm* self, int index)
  {
      return a(*(int*)((sbyte*)self + 32), 390u, (uint)index, 0);
  }

  internal static unsafe int a(akm* self, int index, uint data)
  {
      return a(*(int*)((sbyte*)self + 32), 410u, (uint)index, (int)data);
  }

  internal static unsafe void* knl(akm* self, int index)
  {
      return (void*)a(*(int*)((sbyte*)self + 32), 409u, (uint)index, 0);
  }

  internal static unsafe int a(akm* self, int index, void* data)
  {
      return a(*(int*)((sbyte*)self + 32), 410u, (uint)index, data);
  }

  /// <summary>
  /// Passes a count of 1 with the pointer, so the call describes only the first int at items.
  /// </summary>
  internal static unsafe int a(akm* self, int* items)
  {
      return a(*(int*)((sbyte*)self + 32), 402u, 1u, (void*)items);
  }

  internal static unsafe int b(akm* self, int index, char* text)
  {
      return a(*(int*)((sbyte*)self + 32), 418u, (uint)index, text);
  }

  internal static unsafe int a(akm* self, char* text)
  {
      return a(*(int*)((sbyte*)self + 32), 384u, 0u, (void*)text);
  }

  internal static unsafe int a(akm* self, uint index)
  {
      return a(*(int*)((sbyte*)self + 32), 386u, index, 0);
  }

  internal static unsafe int a(akm* self, int index, char* text)
  {
      return a(*(int*)((sbyte*)self + 32), 385u, (uint)index, text);
  }

  internal static unsafe int knm(akm* self, int index, char* text)
  {
      return a(*(int*)((sbyte*)self + 32), 399u, (uint)index, text);
  }

  internal static unsafe int kbz(CComboBox* self, int index, char* text)
  {
      return a(*(int*)((sbyte*)self + 32), 333u, (uint)index, text);
  }

  internal static unsafe void* b(bzz* self)
  {
      return (void*)((sbyte*)self + 4);
  }

  /// <summary>
  /// Reads the pointer stored at offset 200 of ClientApp.
  /// </summary>
  internal static unsafe bkh* kfm(ClientApp* self)
  {
      return (bkh*)*(int*)((sbyte*)self + 200);
  }

  /// <summary>
  /// Indexes an int array that starts at offset 4; index 2 reads offset 12.
  /// </summary>
  internal static unsafe int e(bkh* self, d8r index)
  {
      return *(int*)((int)index * 4 + (sbyte*)self + 4);
  }

  internal static unsafe int d(bkh* self, d8r index)
  {
      return 1;
  }

  internal static unsafe void a(fcg* self, a7o* value)
  {
      *(int*)((sbyte*)self + 84) = (int)value;
  }

  internal static unsafe void a(d5u* self, a7o* value)
  {
      *(int*)((sbyte*)self + 84) = (int)value;
  }

  internal static unsafe int g(aas* self)
  {
      return 0;
  }

  internal static unsafe CString* f(aas* self)
  {
      return (CString*)((sbyte*)self + 132);
  }

  internal static unsafe void a(mg* self, int value)
  {
      *(int*)((sbyte*)self + 176) = value;
  }

  internal static unsafe bt7* i(e68* self)
  {
      return (bt7*)((sbyte*)self + 124);
  }

  internal static unsafe acv* a6m()
  {
      return aw();
  }

  internal static unsafe void a(aas* self, fsw* exchange)
  {
  }

  /// <summary>
  /// Runs b on self viewed as ai6 and returns 1; a1l.h and de.j call it first in their setup.
  /// </summary>
  internal static unsafe int d(aas* self)
  {
      b((ai6*)self);
      return 1;
  }

  /// <summary>
  /// Does nothing unless both the pointer at 120 and the int at 128 are nonzero; a1l.h and de.j set
  /// 128 to 1 at the end of their setup. The object at 120 is tested with a against aze() first and
  /// at7() second, and value goes to the overload matching the first test that passes. If neither
  /// passes, nothing is forwarded.
  /// </summary>
  internal static unsafe void a(aas* self, int value)
  {
      if (*(int*)((sbyte*)self + 120) != 0 && *(int*)((sbyte*)self + 128) != 0)
      {
          if (a((cvg*)*(int*)((sbyte*)self + 120), aze()) != 0)
          {
              a(*(int*)((sbyte*)self + 120), value);
          }
          else if (a((cvg*)*(int*)((sbyte*)self + 120), at7()) != 0)
          {
              a((eyn*)*(int*)((sbyte*)self + 120), value);
          }
      }
  }

  internal static unsafe eyf* a(aas* self)
  {
      return a6k();
  }

  internal static unsafe void c(aas* self)
  {
  }

  internal static unsafe void knn(aas* self)
  {
  }

  internal static unsafe acv* a6j()
  {
      return a6l();
  }

  /// <summary>
  /// b applies a to the bte at offset 4 and returns self, and a(ayg*) applies b to the same member.
  /// evi below follows the same pattern with an e72.
  /// </summary>
  internal static unsafe ayg* b(ayg* self)
  {
      a((bte*)((sbyte*)self + 4));
      return self;
  }

  internal static unsafe void a(ayg* self)
  {
      b((bte*)((sbyte*)self + 4));
  }

  internal static unsafe void a(mg* self, fsw* exchange)
  {
  }

  internal static unsafe eyf* knq(mg* self)
  {
      return a6h();
  }

  internal static unsafe acv* a6g()
  {
      return a6l();
  }

  internal static unsafe evi* b(evi* self)
  {
      a((e72*)((sbyte*)self + 4));
      return self;
  }

  internal static unsafe void a(evi* self)
  {
      b((e72*)((sbyte*)self + 4));
  }

  internal static unsafe void a(cny* self, fsw* exchange)
  {
  }

  internal static unsafe eyf* knr(cny* self)
  {
      return a6e();
  }

  internal static unsafe acv* a6d()
  {
      return a6i();
  }

  internal static unsafe void a(fg7* self, fsw* exchange)
  {
  }

  internal static unsafe eyf* kns(fg7* self)
  {
      return a6b();
  }

  internal static unsafe acv* a6a()
  {
      return a6i();
  }

  /// <summary>
  /// Binds six controls to CWnd members and binds IDs 4249 and 4250 to the ints at 348 and 436
  /// through b.
  /// </summary>
  internal static unsafe void a(a0q* self, fsw* exchange)
  {
      a(exchange, 4254, (CWnd*)((sbyte*)self + 180));
      a(exchange, 4252, (CWnd*)((sbyte*)self + 264));
      b(exchange, 4249, (int*)((sbyte*)self + 348));
      a(exchange, 4257, (CWnd*)((sbyte*)self + 352));
      b(exchange, 4250, (int*)((sbyte*)self + 436));
      a(exchange, 4443, (CWnd*)((sbyte*)self + 440));
      a(exchange, 4450, (CWnd*)((sbyte*)self + 524));
      a(exchange, 4452, (CWnd*)((sbyte*)self + 608));
  }

  internal static unsafe eyf* a(a0q* self)
  {
      return a58();
  }

  /// <summary>
  /// The a0q handlers g through knu all do the same thing: pass 1 to a((aas*)self, 1).
  /// </summary>
  internal static unsafe void g(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void f(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void e(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void d(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void c(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void knt(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void knu(a0q* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a57()
  {
      return a6i();
  }

  /// <summary>
  /// Binds the CStrings at 264 and 268 to 4255 and 4256, each followed by a second call with 255 on
  /// the same field. The int at 272 is bound to 4251.
  /// </summary>
  internal static unsafe void a(ade* self, fsw* exchange)
  {
      a(exchange, 4253, (CWnd*)((sbyte*)self + 180));
      ade* firstField = (ade*)((sbyte*)self + 264);
      a(exchange, 4255, (CString*)firstField);
      a(exchange, (CString*)firstField, 255);
      ade* secondField = (ade*)((sbyte*)self + 268);
      a(exchange, 4256, (CString*)secondField);
      a(exchange, (CString*)secondField, 255);
      b(exchange, 4251, (int*)((sbyte*)self + 272));
      a(exchange, 4257, (CWnd*)((sbyte*)self + 276));
  }

  internal static unsafe eyf* a(ade* self)
  {
      return a55();
  }

  internal static unsafe void c(ade* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void knv(ade* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void knw(ade* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a54()
  {
      return a6i();
  }

  internal static unsafe void a(ai7* self, fsw* exchange)
  {
      a(exchange, 4260, (CWnd*)((sbyte*)self + 180));
      a(exchange, 4257, (CWnd*)((sbyte*)self + 268));
  }

  internal static unsafe eyf* a(ai7* self)
  {
      return a52();
  }

  /// <summary>
  /// Returns 1 when kvs gives a nonzero result for two strings, and 0 otherwise. The first string
  /// lies 12 bytes into the object whose pointer is at 140; the second is the text of the string at
  /// 156. dw.g, a1l.i and de.k repeat this test at the same offsets.
  /// </summary>
  internal static unsafe int e(ai7* self)
  {
      int result = 0;
      int changed;
      if (kvs(*(int*)((sbyte*)self + 140) + 12, e((CSimpleStringT*)((sbyte*)self + 156))) == 0)
      {
          changed = 0;
      }
      else
      {
          changed = 1;
      }
      if (changed != 0)
      {
          result = 1;
      }
      return result;
  }

  internal static unsafe void knx(ai7* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void kny(ai7* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a51()
  {
      return a6i();
  }

  /// <summary>
  /// The ints at 188 and 192, bound here to 4262 and 4263, are the flags that c and knz read.
  /// </summary>
  internal static unsafe void a(dw* self, fsw* exchange)
  {
      b(exchange, 4262, (int*)((sbyte*)self + 188));
      b(exchange, 4263, (int*)((sbyte*)self + 192));
      a(exchange, 4257, (CWnd*)((sbyte*)self + 196));
  }

  internal static unsafe eyf* a(dw* self)
  {
      return a5z();
  }

  internal static unsafe int g(dw* self)
  {
      int result = 0;
      int changed;
      if (kvs(*(int*)((sbyte*)self + 140) + 12, e((CSimpleStringT*)((sbyte*)self + 156))) == 0)
      {
          changed = 0;
      }
      else
      {
          changed = 1;
      }
      if (changed != 0)
      {
          result = 1;
      }
      return result;
  }

  internal static unsafe void e(dw* self)
  {
      a(self, 1);
  }

  internal static unsafe void d(dw* self)
  {
      a(self, 0);
  }

  /// <summary>
  /// Calls c with 1 before reading the int at 188. When that int is set, controls 4261 and 4265 are
  /// enabled. Otherwise both are disabled, the string at 180 is passed to c, and c is called on the
  /// window with 0. a((aas*)self, 1) runs in both cases. knz does the same with the int at 192,
  /// controls 4264 and 4266 and the string at 184.
  /// </summary>
  internal static unsafe void c(dw* self)
  {
      c((CWnd*)self, 1);
      if (*(int*)((sbyte*)self + 188) != 0)
      {
          d(kuv((CWnd*)self, 4261), 1);
          d(kuv((CWnd*)self, 4265), 1);
      }
      else
      {
          d(kuv((CWnd*)self, 4261), 0);
          d(kuv((CWnd*)self, 4265), 0);
          c((CSimpleStringT*)((sbyte*)self + 180));
          c((CWnd*)self, 0);
      }
      a((aas*)self, 1);
  }

  internal static unsafe void knz(dw* self)
  {
      c((CWnd*)self, 1);
      if (*(int*)((sbyte*)self + 192) != 0)
      {
          d(kuv((CWnd*)self, 4264), 1);
          d(kuv((CWnd*)self, 4266), 1);
      }
      else
      {
          d(kuv((CWnd*)self, 4264), 0);
          d(kuv((CWnd*)self, 4266), 0);
          c((CSimpleStringT*)((sbyte*)self + 184));
          c((CWnd*)self, 0);
      }
      a((aas*)self, 1);
  }

  internal static unsafe void koa(dw* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a5y()
  {
      return a6i();
  }

  internal static unsafe void a(a1l* self, fsw* exchange)
  {
      a(exchange, 4257, (CWnd*)((sbyte*)self + 264));
      a(exchange, 4284, (CWnd*)((sbyte*)self + 180));
      b(exchange, 4289, (int*)((sbyte*)self + 348));
  }

  internal static unsafe eyf* a(a1l* self)
  {
      return a5w();
  }

  internal static unsafe int i(a1l* self)
  {
      int result = 0;
      int changed;
      if (kvs(*(int*)((sbyte*)self + 140) + 12, e((CSimpleStringT*)((sbyte*)self + 156))) == 0)
      {
          changed = 0;
      }
      else
      {
          changed = 1;
      }
      if (changed != 0)
      {
          result = 1;
      }
      return result;
  }

  /// <summary>
  /// Runs the shared d((aas*)self) step, then shows and enables control 4283 only when dar is
  /// nonzero. It copies the text 12 bytes into the object at 140 into the CWnd at 264 and calls g.
  /// Setting 128 to 1 comes last, so a(aas*, int) calls made before that point forward nothing.
  /// Returns 1.
  /// </summary>
  internal static unsafe int h(a1l* self)
  {
      d((aas*)self);
      if (dar != 0)
      {
          e(kuv((CWnd*)self, 4283), 5);
          d(kuv((CWnd*)self, 4283), 1);
      }
      a((CWnd*)((sbyte*)self + 264), e((CSimpleStringT*)(*(int*)((sbyte*)self + 140) + 12)));
      g(self);
      *(int*)((sbyte*)self + 128) = 1;
      return 1;
  }

  internal static unsafe void d(a1l* self)
  {
      d(kuv((CWnd*)self, 4282), 1);
  }

  internal static unsafe void kob(a1l* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void koc(a1l* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a5v()
  {
      return aw();
  }

  internal static unsafe void a(dtf* self, fsw* exchange)
  {
      a(exchange, 4285, (CWnd*)((sbyte*)self + 140));
      a(exchange, 4286, (CWnd*)((sbyte*)self + 224));
      b(exchange, 4288, (int*)((sbyte*)self + 312));
      a(exchange, 4198, (CWnd*)((sbyte*)self + 316));
      a(exchange, 4200, (CWnd*)((sbyte*)self + 400));
  }

  internal static unsafe eyf* a(dtf* self)
  {
      return a5t();
  }

  /// <summary>
  /// After c with 1, controls 4198 and 4200 are enabled or disabled by the int at 312, the field
  /// a(dtf*, fsw*) binds to 4288.
  /// </summary>
  internal static unsafe void d(dtf* self)
  {
      c((CWnd*)self, 1);
      d(kuv((CWnd*)self, 4198), *(int*)((sbyte*)self + 312));
      d(kuv((CWnd*)self, 4200), *(int*)((sbyte*)self + 312));
  }

  internal static unsafe acv* a5s()
  {
      return a6i();
  }

  internal static unsafe void a(de* self, fsw* exchange)
  {
      a(exchange, 4257, (CWnd*)((sbyte*)self + 264));
      a(exchange, 4392, (CWnd*)((sbyte*)self + 180));
      b(exchange, 4395, (int*)((sbyte*)self + 348));
      a(exchange, 4198, (CWnd*)((sbyte*)self + 352));
      a(exchange, 4200, (CWnd*)((sbyte*)self + 436));
  }

  internal static unsafe eyf* a(de* self)
  {
      return a5q();
  }

  internal static unsafe int k(de* self)
  {
      int result = 0;
      int changed;
      if (kvs(*(int*)((sbyte*)self + 140) + 12, e((CSimpleStringT*)((sbyte*)self + 156))) == 0)
      {
          changed = 0;
      }
      else
      {
          changed = 1;
      }
      if (changed != 0)
      {
          result = 1;
      }
      return result;
  }

  /// <summary>
  /// Same order as a1l.h without the 4283 step: d((aas*)self), text from the object at 140 into the
  /// CWnd at 264, then h and i, and finally 128 set to 1. Returns 1.
  /// </summary>
  internal static unsafe int j(de* self)
  {
      d((aas*)self);
      a((CWnd*)((sbyte*)self + 264), e((CSimpleStringT*)(*(int*)((sbyte*)self + 140) + 12)));
      h(self);
      i(self);
      *(int*)((sbyte*)self + 128) = 1;
      return 1;
  }

  internal static unsafe void e(de* self)
  {
      d(kuv((CWnd*)self, 4394), 1);
  }

  internal static unsafe void d(de* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void c(de* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void kog(de* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe void koh(de* self)
  {
      a((aas*)self, 1);
  }

  internal static unsafe acv* a5p()
  {
      return aw();
  }

  /// <summary>
  /// Binds the CWnd members at 144, 232 and 316, and binds the int at 400 to control 4389.
  /// </summary>
  internal static unsafe void a(bbs* self, fsw* exchange)
  {
      a(exchange, 4286, (CWnd*)((sbyte*)self + 144));
      b(exchange, 4389, (int*)((sbyte*)self + 400));
      a(exchange, 4390, (CWnd*)((sbyte*)self + 232));
      a(exchange, 4391, (CWnd*)((sbyte*)self + 316));
  }
}
