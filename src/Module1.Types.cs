// The program's own native classes and records: opaque blocks reached by byte offsets.
using System.Runtime.InteropServices;

/// <summary>
/// None of these types has fields. Pointers to them are passed and cast, and their data is read and
/// written at byte offsets from the pointer, so the offsets used elsewhere are the only description
/// of each layout.
/// </summary>
internal struct A0H_COMMONAPP { }
/// <summary>
/// a0q is built on template 4604, with six bound CWnds at +180, +264, +352, +440, +524 and +608.
/// The profile name goes into the one at +352.
/// </summary>
internal struct a0q { }
internal enum a13 { }
/// <summary>
/// a1l is built on template 4600, with CWnds at +180 and +264. Check box 4289 copies the controls
/// into data, and then control 4284 is enabled or disabled by the int at +348.
/// </summary>
internal struct a1l { }
internal struct A4K_b { }
internal struct a4w { }
internal struct a50 { }
internal struct a56 { }
internal struct a5a { }
internal struct A5H_COMMONAPP { }
internal struct a5m { }
internal struct a5q { internal struct a { } }
internal struct a6k { }
internal struct a6y { }
internal struct a74 { }
internal struct a7o { }
internal struct a83 { }
internal struct a92 { }
internal enum A9P_COMMONAPP { }
internal struct aak { }
internal struct aal { }
/// <summary>
/// aas is the sub-dialog base. It keeps the owner page at +120, the initialised flag at +128 (set
/// to 1 at the end of OnInitDialog), a CString at +132, the ayg data pointer at +140 and a copy of
/// the data's profile name at +156. The changed checks compare against that copy.
/// </summary>
internal struct aas { }
/// <summary>
/// Size = 44 makes sizeof and pointer steps over this type 44 bytes. Without it an empty struct
/// takes 1 byte, which is what the Size = 1 types state explicitly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct AAU_COMMONAPP { }
internal struct ab { internal struct a { } }
internal struct abf { }
internal struct acv { }
internal struct ad2 { }
/// <summary>
/// ade takes 360 bytes on template 4605, with CWnds at +180 and +276 (the name goes into +276) and
/// two CStrings at +264 and +268.
/// </summary>
internal struct ade { }
internal enum aer { }
internal struct ahb { }
internal struct ai6 { }
/// <summary>
/// ai7 is built on template 4601, with CWnds at +180 and +268. The profile name is written into the
/// one at +268.
/// </summary>
internal struct ai7 { }
internal struct aij { }
internal struct aim { }
internal struct aj { }
internal struct ajo { }
internal struct akm { }
internal struct al4 { }
internal struct al9 { }
internal struct alh { }
internal struct all { }
internal struct ami { }
internal struct ann { }
internal struct ant { }
internal struct apm { }
internal struct aqr { }
internal struct ar8 { }
internal struct asq { }
internal struct RecentNamesCombo { internal struct a { } }
internal struct avf { }
internal struct avz { }
internal struct awt { }
internal struct axa { }
internal struct WaitDialog { }
internal struct axt { }
/// <summary>
/// ayg is held inline at +192 of a host page, filling the 32 bytes before the child pointer at
/// +224. Its CString at +12 is the profile name that the sub-dialogs copy and display.
/// </summary>
internal struct ayc { }
internal struct ayg { }
internal struct b09 { internal struct b { } }
internal struct b0f { }
internal struct b0n { }
internal struct b1a { }
internal struct b1j { }
internal struct b1o { }
internal struct B1S_COMMONAPP { }
internal struct b25 { }
internal struct b2f { }
internal struct b32 { }
internal struct B37_COMMONAPP { }
/// <summary>
/// WizardPage.a values are cast from ints: 1 for yr, aim and fiq, and 2 for fan and the host pages.
/// The value is stored at +164, where ksq reads it.
/// </summary>
internal struct WizardPage { internal enum a { } }
internal struct CheckAllPage { }
internal struct b3v { }
internal struct b4k { }
internal struct b92 { }
internal struct b98 { }
internal struct b9q { }
internal struct ba9 { }
internal struct bad { }
internal struct bag { }
internal sealed class bar { }
internal struct bbs { }
internal struct bdk { }
internal struct bdx { }
internal enum BFC_COMMONAPP { }
internal struct Meter { }
internal struct bgk { }
internal struct BGL_COMMONAPP { }
internal struct bhc { }
internal struct BHV_COMMONAPP { }
internal struct bil { }
/// <summary>
/// Main allocates 204 bytes for this before constructing it. InitInstance receives the pointer but
/// does not read it.
/// </summary>
internal struct ClientApp { }
internal struct bjq { }
internal struct RegistryKeyHandle { }
internal struct bkh { }
internal struct bkl { }
internal struct bl2 { }
internal struct bl9 { }
internal struct bm0 { internal struct b { } internal struct c { } internal struct d { } }
internal struct bml { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct BN6_COMMONAPP { }
internal struct BNB_COMMONAPP { }
internal struct bnc { }
internal struct bng { }
internal struct bnv { }
internal struct bos { }
internal struct bp0 { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct bqj { }
internal struct bqz { }
internal struct NetworkListPage { internal enum a { } }
internal struct bsm { }
internal struct bt7 { }
internal struct bte { }
internal struct btj { }
internal struct btv { }
internal struct bud { }
internal struct bv6 { }
internal struct bwv { }
internal struct bxf { }
internal struct bxk { }
internal struct bxn { }
internal struct byl { }
internal struct bzp { }
internal struct bzz { }
internal struct c07 { }
internal struct c1g { internal struct b { } internal struct c { } }
internal struct c1u { }
internal struct c2d { }
internal struct c3c { }
internal struct c5g { }
internal struct c5z { }
internal struct OwnerDrawButton { }
internal struct c89 { }
internal struct C9L_COMMONAPP { }
internal struct c9v { }
internal struct cau { }
internal struct cb9 { }
internal struct cbe { }
internal struct ccs { }
/// <summary>
/// ccw is a WizardSheet with its vtable replaced. It sets +236 to 0 and keeps the caller's dw3
/// settings pointer at +240.
/// </summary>
internal struct ccv { }
internal struct ccw { }
internal struct ces { }
internal struct cew { }
internal struct cg1 { }
internal struct cg3 { }
internal struct CGA_COMMONAPP { }
internal struct ch2 { }
internal struct CH8_COMMONAPP { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct chr { }
internal struct ci1 { }
/// <summary>
/// ScanHolder is allocated with 236 bytes and prepared by k and then j(holder, 0). It is stored at
/// the first page's +1516, given to that page's list at +660 as its source, and finally has the
/// page attached to it.
/// </summary>
internal struct ScanHolder { }
internal struct CIG_COMMONAPP { }
internal struct TabControl { }
internal struct CJG_COMMONAPP { }
internal struct cjz { }
internal struct ckw { }
internal struct cnx { }
internal struct cny { }
internal struct co2 { }
internal struct cov { }
internal struct cp5 { internal struct a { } }
internal struct cph { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPR_COMMONAPP { }
internal struct cq0 { }
internal struct cqr { internal struct b { } }
internal struct crj { }
internal struct BasePage { }
internal struct crr { }
internal struct CRS_COMMONAPP { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct csu { }
internal struct cte { }
internal struct ctt { }
internal sealed class cuy { }
internal struct cvg { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct cvz { }
internal struct cwa { }
internal struct cwu { }
internal struct cwz { }
internal enum cx9 { }
internal struct cz4 { }
internal struct CZA_COMMONAPP { }
internal struct d1v { }
internal struct d1z { }
internal struct D2B_COMMONAPP { internal struct b { } internal struct c { } }
internal struct d3l { }
internal struct d3w { }
internal struct d42 { }
internal struct D4J_COMMONAPP { }
internal struct d5t { }
internal struct d5u { }
internal struct d6r { }
internal struct ColumnHeader { internal struct a { } }
internal enum d8r { }
internal struct d98 { }
internal struct DAB_COMMONAPP { }
internal struct dce { }
internal struct ConnectCommandWindow { }
/// <summary>
/// de is built on template 4603, with CWnds at +180, +264, +352 and +436. The style at +520 enables
/// control 4394 only when it is nonzero. Check box 4395 drives 4198 and 4200 from the int at +348.
/// </summary>
internal struct de { }
internal struct dfq { }
internal struct dft { }
internal struct DGF_COMMONAPP { }
internal struct dgt { }
internal struct din { }
internal struct dj { }
internal struct dju { }
/// <summary>
/// NetworkListControl is not allocated on its own. It lives at +660 inside the first sheet page.
/// </summary>
internal struct NetworkListControl { }
internal struct dnc { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dq5 { }
internal struct dqb { }
internal struct DQG_COMMONAPP { }
internal struct dql { }
internal struct drb { }
internal struct DRJ_COMMONAPP { }
internal struct dsk { }
/// <summary>
/// dtf's map handles one command, 4288, on top of the library dialog map.
/// </summary>
internal struct dtf { }
internal sealed class dtk { }
internal struct dtn { }
internal struct duh { }
internal struct dum { }
internal struct duz { }
internal struct dv { internal struct at { } internal struct aw { } internal struct b2 { } internal struct bc { } internal struct bk { } internal struct i { } internal struct j { } internal struct k { } internal struct z { } }
internal struct dv4 { }
internal struct DV7_COMMONAPP { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct b { } internal struct c { } }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dvy { }
/// <summary>
/// dw is built on template 4602, with a single CWnd at +196 that receives the profile name. Each of
/// its two choices stores the value through mg and then reports "modified".
/// </summary>
internal struct dw { }
/// <summary>
/// dw3 holds the style at +4. A null holder gives style 0.
/// </summary>
internal struct dw3 { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct DWA_COMMONAPP { }
internal struct dxb { }
internal struct dxx { }
internal struct dzf { }
internal struct dzk { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dzl { }
internal struct e0f { }
internal struct e0z { }
internal struct e1l { }
internal struct e2a { }
internal struct e3t { }
internal struct e4 { }
internal struct e4v { }
/// <summary>
/// e72 holds two strings at +4 and +8, which fan shows in its two controls.
/// </summary>
internal struct e53 { }
internal struct e68 { }
internal struct e6f { }
internal struct e72 { }
internal struct e7w { }
internal struct E87_COMMONAPP { }
internal struct e8j { }
internal struct e9b { }
internal struct E9Q_COMMONAPP { }
internal struct E9Y_a { }
internal struct E9Y_COMMONAPP { }
internal struct ea4 { }
internal struct eak { }
internal struct eay { }
internal struct EBI_COMMONAPP { }
internal struct ECN_COMMONAPP { }
internal struct ECW_a { }
internal struct ECW_COMMONAPP { }
internal struct ed { }
/// <summary>
/// WizardSheet holds its page list as a 20-byte CPtrArray at +176, so the data pointer sits at +180
/// and the count at +184. The lookups by page pointer and by page ID both read these. +196 holds
/// the first page's index, initially 0.
/// </summary>
internal struct WizardSheet { internal enum a { } }
internal struct EH2_COMMONAPP { }
internal struct ehq { }
internal struct ehv { }
internal struct ejr { }
internal struct ek1 { }
internal struct EKM_COMMONAPP { }
internal struct ekz { }
internal struct el2 { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct EME_COMMONAPP { }
internal sealed class en1 { }
internal struct HintManager { }
internal struct eo9 { }
internal struct eod { }
internal struct InformationElements { }
internal struct eqi { }
internal struct erz { }
internal struct es1 { }
internal struct es4 { }
internal struct esq { }
/// <summary>
/// MainSheet's pages are added in order, and InitInstance reads index 0 as the network list page.
/// </summary>
internal struct MainSheet { }
internal struct esu { }
internal struct ete { }
internal struct eto { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eu2 { }
internal struct EUC_COMMONAPP { }
internal struct EV1_COMMONAPP { }
internal struct eve { }
internal struct evi { }
internal struct exm { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ey7 { }
internal struct eyf { }
/// <summary>
/// eyn host pages are 228 bytes of kind 2. +184 starts at 0, so the page cannot go on until its
/// sub-dialog reports a change. The child is made through the virtual CreateChild after the base
/// OnInitDialog and is kept at +224.
/// </summary>
internal struct eyn { }
internal struct eyw { }
internal struct eza { }
internal struct f5 { }
/// <summary>
/// fan is 368 bytes of kind 2, with CWnds at +192 and +284. Their handles at +32 within each CWnd
/// receive the profile's two strings.
/// </summary>
internal struct fan { }
internal struct FBI_COMMONAPP { }
internal struct RecordListBox { }
internal enum fbn { }
internal struct fby { }
internal struct fc6 { }
internal struct fcg { }
internal struct fd3 { }
internal struct FD4_COMMONAPP { internal enum b { } internal enum d { } }
internal struct fe0 { }
internal struct ffi { }
internal struct fg7 { }
internal struct FHF_a { }
internal struct FHF_COMMONAPP { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fhg { }
internal struct fhk { }
internal struct FID_COMMONAPP { }
internal struct FIN_COMMONAPP { }
internal struct fiq { }
internal struct fj6 { }
internal struct fja { }
internal struct fk6 { }
internal struct fl4 { }
internal struct fle { }
internal struct fli { }
internal struct flv { }
/// <summary>
/// fo4 is 1104 bytes. It has eleven CWnds at +176 stepping by 84 bytes, so the last ends at 1100
/// (176 + 11 × 84), just before the slot at +1100.
/// </summary>
internal struct fo4 { }
internal struct fo6 { }
internal struct FOB_COMMONAPP { }
internal struct fqd { }
internal struct fqp { }
internal struct fr2 { }
internal struct frd { }
internal struct frr { }
internal struct frz { }
internal struct fs1 { }
internal struct FSE_COMMONAPP { }
internal struct fsw { }
internal struct ft { }
internal struct FTA_COMMONAPP { }
internal struct fue { }
/// <summary>
/// StatusPage objects are 672 bytes each. Three are made, on templates 4373, 4386 and 4417.
/// </summary>
internal struct StatusPage { }
internal struct h6 { }
internal struct i5 { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct j2 { }
internal struct jf { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct kq { }
internal struct l1 { }
internal struct La { }
internal struct m7 { }
/// <summary>
/// mg derives from aas and adds its value at +176. It is the base class of a1l, ai7, dw, de, a0q
/// and ade.
/// </summary>
internal struct mg { }
internal struct oi { }
internal struct PF1_COMMONAPP { }
internal struct pu { }
internal struct Q5_COMMONAPP { }
internal struct qe { }
internal struct qs { }
internal struct ro { internal struct a { } }
internal struct tf { }
internal struct TR_COMMONAPP { }
internal struct va { }
internal struct vm { }
internal struct vn { }
internal struct WH_COMMONAPP { }
internal struct xq { }
/// <summary>
/// yr pages are 200-byte WizardPages of kind 1. aim and fiq share that size and derive from yr,
/// adding commands 4457 and 4478/4479 respectively.
/// </summary>
internal struct yr { }
internal struct NetworkKeyDialog { internal struct a { } }
internal struct HistoryGraph { }
internal struct zq { }
internal struct zv { }

namespace bcmwlrmt { internal static class Namespace { } }
