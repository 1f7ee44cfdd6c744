// The wizard (WizardSheet, WizardPage pages, command-link pages yr/aim/fiq, fan, the host pages of eyn) and
// the settings sub-dialogs (aas, mg and their kinds): constructors, class tables, message maps,
// runtime classes and the members the files call but do not hold.
using System;

internal partial class Module1
{
	/// <summary>Class tables of the wizard, the sub-dialogs, fo4, the hints, RecordListBox and va; virtuals by the names the MFC stand-in calls.</summary>
	internal static unsafe class WizardAndHintTables
	{
		static ClassTable T(string n, ClassTable b) => new ClassTable { Name = n, Base = b };
		public static readonly ClassTable WizardSheet = T("WizardSheet", Lib.CPropertySheet), ccw = T("ccw", WizardSheet), WizardPage = T("WizardPage", Lib.CPropertyPage), eyn = T("eyn", WizardPage),
			yr = T("yr", WizardPage), aim = T("aim", yr), fiq = T("fiq", yr), fan = T("fan", WizardPage),
			i5 = T("i5", eyn), b25 = T("b25", eyn), qs = T("qs", eyn), esq = T("esq", eyn), dju = T("dju", eyn),
			aas = T("aas", Lib.CDialog), mg = T("mg", aas), a1l = T("a1l", mg), ai7 = T("ai7", mg),
			dw = T("dw", mg), de = T("de", mg), a0q = T("a0q", mg), ade = T("ade", mg),
			fo4 = T("fo4", SheetClasses.BasePage), eay = T("eay", Lib.CWnd),
			a5m = T("a5m", Lib.CStatic), ehv = T("ehv", Lib.CStatic), dnc = T("dnc", Lib.CWnd), RecordListBox = T("RecordListBox", Lib.CListBox), va = T("va", Lib.CWnd);

		static WizardAndHintTables()
		{
			Set(WizardSheet, "GetRuntimeClass", s => (int)ac8(), "GetMessageMap", s => (int)ac7(), "DoModal", s => ksm((WizardSheet*)s));
			Set(WizardPage, "GetRuntimeClass", s => (int)ac3(), "GetMessageMap", s => (int)ac2(), "OnSetActive", s => g((WizardPage*)s), "OnWizardNext", s => d((WizardPage*)s), "OnWizardBack", s => e((WizardPage*)s), "OnQueryCancel", s => ksp((WizardPage*)s));
			WizardPage.V["DoDataExchange"] = (s, x, y, z) => { a((WizardPage*)s, (fsw*)x); return 0; };
			eyn.V["GetRuntimeClass"] = (s, x, y, z) => (int)at7();
			eyn.V["DoDataExchange"] = (s, x, y, z) => { a((eyn*)s, (fsw*)x); return 0; };
			Set(eyn, "OnInitDialog", s => InitHost((eyn*)s));
			Set(yr, "GetRuntimeClass", s => (int)afi(), "GetMessageMap", s => (int)afh(), "OnSetActive", s => d((yr*)s));
			Set(aim, "GetRuntimeClass", s => (int)RtC("aim", afi()), "GetMessageMap", s => (int)afe(), "OnSetActive", s => ksg((aim*)s));
			Set(fiq, "GetRuntimeClass", s => (int)RtC("fiq", afi()), "GetMessageMap", s => (int)afb(), "OnSetActive", s => d((fiq*)s));
			yr.V["DoDataExchange"] = (s, x, y, z) => { a((yr*)s, (fsw*)x); return 0; };
			aim.V["DoDataExchange"] = (s, x, y, z) => { a((aim*)s, (fsw*)x); return 0; };
			fiq.V["DoDataExchange"] = (s, x, y, z) => { a((fiq*)s, (fsw*)x); return 0; };
			Set(fan, "GetRuntimeClass", s => (int)RtC("fan", ac3()), "GetMessageMap", s => (int)ant());
			fan.V["DoDataExchange"] = (s, x, y, z) => { a((fan*)s, (fsw*)x); return 0; };
			// The host pages: the factory of each sub-dialog, the map, and OnSetActive/OnKillActive where the files hold them.
			Set(i5, "GetRuntimeClass", s => (int)RtC("i5", at7()), "GetMessageMap", s => (int)akk(), "CreateChild", s => (int)c((i5*)s), "OnSetActive", s => krt((i5*)s), "OnKillActive", s => kru((i5*)s));
			Set(b25, "GetRuntimeClass", s => (int)RtC("b25", at7()), "GetMessageMap", s => (int)ajj(), "CreateChild", s => (int)a((b25*)s));
			Set(qs, "GetRuntimeClass", s => (int)RtC("qs", at7()), "GetMessageMap", s => (int)ahj(), "CreateChild", s => (int)a((qs*)s));
			Set(esq, "GetRuntimeClass", s => (int)RtC("esq", at7()), "GetMessageMap", s => (int)agi(), "CreateChild", s => (int)c((esq*)s), "OnSetActive", s => ksc((esq*)s), "OnKillActive", s => ksb((esq*)s));
			Set(dju, "GetRuntimeClass", s => (int)RtC("dju", at7()), "GetMessageMap", s => (int)aea(), "CreateChild", s => (int)a((dju*)s));
			i5.V["DoDataExchange"] = (s, x, y, z) => { a((i5*)s, (fsw*)x); return 0; };
			b25.V["DoDataExchange"] = (s, x, y, z) => { a((b25*)s, (fsw*)x); return 0; };
			qs.V["DoDataExchange"] = (s, x, y, z) => { a((qs*)s, (fsw*)x); return 0; };
			esq.V["DoDataExchange"] = (s, x, y, z) => { a((esq*)s, (fsw*)x); return 0; };
			dju.V["DoDataExchange"] = (s, x, y, z) => { a((dju*)s, (fsw*)x); return 0; };
			// c and knn: aas's two empty overrides, read as OnOK and OnCancel (the child dialog stays on Enter and Esc).
			Set(aas, "GetRuntimeClass", s => (int)a6l(), "GetMessageMap", s => (int)a6k(), "OnInitDialog", s => d((aas*)s), "IsChanged", s => g((aas*)s),
				"OnOK", s => { c((aas*)s); return 0; }, "OnCancel", s => { knn((aas*)s); return 0; });
			aas.V["DoDataExchange"] = (s, x, y, z) => { a((aas*)s, (fsw*)x); return 0; };
			Set(mg, "GetRuntimeClass", s => (int)a6i(), "GetMessageMap", s => (int)a6h());
			mg.V["DoDataExchange"] = (s, x, y, z) => { a((mg*)s, (fsw*)x); return 0; };
			Set(a1l, "GetRuntimeClass", s => (int)RtC("a1l", a6i()), "GetMessageMap", s => (int)a5w(), "OnInitDialog", s => h((a1l*)s), "IsChanged", s => i((a1l*)s));
			a1l.V["DoDataExchange"] = (s, x, y, z) => { a((a1l*)s, (fsw*)x); return 0; };
			Set(ai7, "GetRuntimeClass", s => (int)RtC("ai7", a6i()), "GetMessageMap", s => (int)a52(), "IsChanged", s => e((ai7*)s),
				"OnInitDialog", s => InitSub(s, 268));
			ai7.V["DoDataExchange"] = (s, x, y, z) => { a((ai7*)s, (fsw*)x); return 0; };
			Set(dw, "GetRuntimeClass", s => (int)RtC("dw", a6i()), "GetMessageMap", s => (int)a5z(), "IsChanged", s => g((dw*)s),
				"OnInitDialog", s => InitSub(s, 196, () => { c((dw*)s); knz((dw*)s); }));
			dw.V["DoDataExchange"] = (s, x, y, z) => { a((dw*)s, (fsw*)x); return 0; };
			Set(de, "GetRuntimeClass", s => (int)RtC("de", a6i()), "GetMessageMap", s => (int)a5q(), "OnInitDialog", s => j((de*)s), "IsChanged", s => k((de*)s));
			de.V["DoDataExchange"] = (s, x, y, z) => { a((de*)s, (fsw*)x); return 0; };
			Set(a0q, "GetRuntimeClass", s => (int)RtC("a0q", a6i()), "GetMessageMap", s => (int)a58(), "OnInitDialog", s => InitSub(s, 352));
			a0q.V["DoDataExchange"] = (s, x, y, z) => { a((a0q*)s, (fsw*)x); return 0; };
			Set(ade, "GetRuntimeClass", s => (int)RtC("ade", a6i()), "GetMessageMap", s => (int)a55(), "OnInitDialog", s => InitSub(s, 276));
			ade.V["DoDataExchange"] = (s, x, y, z) => { a((ade*)s, (fsw*)x); return 0; };
			Set(fo4, "GetMessageMap", s => (int)a7l(), "OnKillActive", s => f((fo4*)s), "Destroy", s => { knf((fo4*)s); return 0; });
			fo4.V["DoDataExchange"] = (s, x, y, z) => { a((fo4*)s, (fsw*)x); return 0; };
			Set(eay, "GetMessageMap", s => (int)amj());
			Set(a5m, "GetMessageMap", s => (int)amm(), "GetRuntimeClass", s => (int)Rt.Make("a5m", 88, null, amo()));
			Set(ehv, "GetMessageMap", s => (int)amp(), "GetRuntimeClass", s => (int)Rt.Make("ehv", 120, null, amr()));
			Set(dnc, "GetMessageMap", s => (int)ams());
			Set(RecordListBox, "GetMessageMap", s => (int)aik());
			Set(va, "GetMessageMap", s => (int)s5(), "PreSubclassWindow", s => { b((va*)s); return 0; });
		}

		static void Set(ClassTable t, string n1, Func<int, int> f1, string n2 = null, Func<int, int> f2 = null, string n3 = null, Func<int, int> f3 = null,
			string n4 = null, Func<int, int> f4 = null, string n5 = null, Func<int, int> f5 = null, string n6 = null, Func<int, int> f6 = null)
		{
			foreach (var (n, f) in new[] { (n1, f1), (n2, f2), (n3, f3), (n4, f4), (n5, f5), (n6, f6) })
				if (n != null) t.V[n] = (s, x, y, z) => f(s);
		}
	}

	/// <summary>Runtime class of an own class that no getter of the files names.</summary>
	static unsafe acv* RtC(string name, acv* baseClass) => Rt.Make(name, 0, null, baseClass);

	// ---- runtime classes ----
	internal static unsafe acv* ac3() => Rt.Make("WizardPage", 192, () => (int)ac5(), al());

	internal static unsafe acv* ac8() => Rt.Make("WizardSheet", 200, null, ak());

	internal static unsafe acv* afi() => Rt.Make("yr", 200, null, ac3());

	internal static unsafe acv* at7() => Rt.Make("eyn", 228, null, ac3());

	internal static unsafe acv* a6l() => Rt.Make("aas", 176, null, aw());

	internal static unsafe acv* a6i() => Rt.Make("mg", 180, null, a6l());

	// ---- message maps ----
	static int mapWizardSheet, mapWizardPage, mapYr, mapAim, mapFiq, mapFan, mapI5, mapB25, mapQs, mapEsq, mapDju, mapAas, mapMg, mapA1l, mapAi7, mapDw, mapDe, mapA0q, mapAde, mapCny, mapFg7, mapFo4, mapDtf;

	static int Once(ref int map, Func<int> make) => map != 0 ? map : map = make();

	internal static unsafe eyf* ac7() => (eyf*)Once(ref mapWizardSheet, () => Maps.Make(Mfc.Map(Lib.CPropertySheet), Maps.On(0x0001, (s, w, l) => a((WizardSheet*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { d((WizardSheet*)s); return 0; })));

	internal static unsafe eyf* ac2() => (eyf*)Once(ref mapWizardPage, () => Maps.Make(Mfc.Map(Lib.CPropertyPage), Maps.On(0x0001, (s, w, l) => a((WizardPage*)s, (BSD_COMMONAPP*)l))));

	/// <summary>yr's notify handler a(yr*, b32*, int*) and kse stay unmapped: the files give neither control nor code.</summary>
	internal static unsafe eyf* afh() => (eyf*)Once(ref mapYr, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* afe() => (eyf*)Once(ref mapAim, () => Maps.Make((int)afh(), Maps.Command(4457, (s, w, l) => { ksh((aim*)s); return 0; })));

	internal static unsafe eyf* afb() => (eyf*)Once(ref mapFiq, () => Maps.Make((int)afh(), Maps.Command(4478, (s, w, l) => { ksi((fiq*)s); return 0; }), Maps.Command(4479, (s, w, l) => { ksj((fiq*)s); return 0; })));

	internal static unsafe eyf* ant() => (eyf*)Once(ref mapFan, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* akk() => (eyf*)Once(ref mapI5, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* ajj() => (eyf*)Once(ref mapB25, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* ahj() => (eyf*)Once(ref mapQs, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* agi() => (eyf*)Once(ref mapEsq, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* aea() => (eyf*)Once(ref mapDju, () => Maps.Make((int)ac2()));

	internal static unsafe eyf* a6k() => (eyf*)Once(ref mapAas, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	internal static unsafe eyf* a6h() => (eyf*)Once(ref mapMg, () => Maps.Make((int)a6k()));

	/// <summary>
	/// EN_CHANGE of an edit the exchange binds: the handlers that only forward "modified" (their
	/// bodies are one, so which sits on which edit does not matter).
	/// </summary>
	static MapEntry Changed(int id, Action<int> run) => Maps.Command(id, (s, w, l) => { run(s); return 0; }, 0x0300);

	static MapEntry Name4257(Action<int> run) => Changed(4257, run);

	internal static unsafe eyf* a5w() => (eyf*)Once(ref mapA1l, () => Maps.Make((int)a6h(), Name4257(s => kob((a1l*)s)), Changed(4284, s => koc((a1l*)s)),
		Maps.Command(4289, (s, w, l) => { g((a1l*)s); a((aas*)s, 1); return 0; })));

	internal static unsafe eyf* a52() => (eyf*)Once(ref mapAi7, () => Maps.Make((int)a6h(), Name4257(s => knx((ai7*)s)), Changed(4260, s => kny((ai7*)s))));

	internal static unsafe eyf* a5z() => (eyf*)Once(ref mapDw, () => Maps.Make((int)a6h(), Name4257(s => koa((dw*)s)),
		Maps.Command(4262, (s, w, l) => { c((dw*)s); return 0; }), Maps.Command(4263, (s, w, l) => { knz((dw*)s); return 0; })));

	internal static unsafe eyf* a5q() => (eyf*)Once(ref mapDe, () => Maps.Make((int)a6h(), Name4257(s => d((de*)s)),
		Changed(4392, s => c((de*)s)), Changed(4198, s => kog((de*)s)), Changed(4200, s => koh((de*)s)),
		Maps.Command(4395, (s, w, l) => { h((de*)s); a((aas*)s, 1); return 0; })));

	/// <summary>a0q: seven such handlers for six edits and two check boxes; knu stays unmapped.</summary>
	internal static unsafe eyf* a58() => (eyf*)Once(ref mapA0q, () => Maps.Make((int)a6h(), Name4257(s => c((a0q*)s)),
		Changed(4254, s => d((a0q*)s)), Changed(4252, s => e((a0q*)s)), Changed(4443, s => f((a0q*)s)), Changed(4450, s => g((a0q*)s)), Changed(4452, s => knt((a0q*)s))));

	internal static unsafe eyf* a55() => (eyf*)Once(ref mapAde, () => Maps.Make((int)a6h(), Name4257(s => c((ade*)s)),
		Changed(4255, s => knv((ade*)s)), Changed(4256, s => knw((ade*)s))));

	internal static unsafe eyf* a5t() => (eyf*)Once(ref mapDtf, () => Maps.Make(Mfc.Map(Lib.CDialog), Maps.Command(4288, (s, w, l) => { d((dtf*)s); return 0; })));

	/// <summary>The other kind of owner a sub-dialog forwards "modified" to (a(aas*, int)); no class of the files is it.</summary>
	internal static unsafe acv* aze() => Rt.Make("aze", 0, null, al());

	internal static unsafe eyf* a6e() => (eyf*)Once(ref mapCny, () => Maps.Make((int)a6k()));

	internal static unsafe eyf* a6b() => (eyf*)Once(ref mapFg7, () => Maps.Make((int)a6h()));

	internal static unsafe eyf* a7l() => (eyf*)Once(ref mapFo4, () => Maps.Make((int)bys(), Maps.On(0x0002, (s, w, l) => { b((fo4*)s); return 0; }),
		Maps.Command(IdHelp, (s, w, l) => { e((fo4*)s); return 0; })));

	// ---- WizardSheet: the wizard sheet ----

	/// <summary>
	/// Constructor (not in the files): the library sheet, the page array at +176 (CPtrArray, 20 bytes),
	/// +196 the first page's index (0; ksq gives it no Back), then c(WizardSheet*) clears the list and sets the Wizard97 mode.
	/// </summary>
	internal static unsafe WizardSheet* a(WizardSheet* self, uint captionId, CWnd* parent)
	{
		Mfc.InitSheet((int)self, WizardAndHintTables.WizardSheet, (int)parent, 0, (int)captionId);
		a((CPtrArray*)((byte*)self + 176));
		*(int*)((byte*)self + 196) = 0;
		c(self);
		return self;
	}

	/// <summary>
	/// ccw, the wizard its pages read as their parent (c(esq*), ksg, d(yr*)): the WizardSheet, +236 what krc
	/// reads (nothing sets it: 0), +240 the settings holder the caller hands in (null: de's style 0).
	/// </summary>
	internal static unsafe ccw* a(ccw* self, uint captionId, CWnd* parent, dw3* settings)
	{
		a((WizardSheet*)self, captionId, parent);
		*(int*)self = Vt.Of(WizardAndHintTables.ccw);
		*(int*)((byte*)self + 236) = 0;
		*(int*)((byte*)self + 240) = (int)settings;
		return self;
	}

	/// <summary>The index of a page in the wizard's own list, or -1.</summary>
	internal static unsafe int a(WizardSheet* self, WizardPage* page)
	{
		CPtrArray* list = (CPtrArray*)((byte*)self + 176);
		for (int n = 0; n < *(int*)((byte*)list + 8); n++)
			if (*(int*)(*(int*)((byte*)list + 4) + n * 4) == (int)page) return n;
		return -1;
	}

	/// <summary>The page whose ID (+160) is id, or null.</summary>
	internal static unsafe WizardPage* b(WizardSheet* self, int id)
	{
		int n = a(self, id);
		return n < 0 ? null : ((WizardPage*)*(int*)(*(int*)((byte*)self + 180) + n * 4));
	}

	/// <summary>The index of the page whose ID (+160) is id, or -1.</summary>
	internal static unsafe int a(WizardSheet* self, int id)
	{
		for (int n = 0; n < *(int*)((byte*)self + 184); n++)
			if (*(int*)(*(int*)(*(int*)((byte*)self + 180) + n * 4) + 160) == id) return n;
		return -1;
	}

	/// <summary>Help for the wizard (1006 finish, 1015 from a command-link page): the request is recorded.</summary>
	internal static unsafe void ksn(WizardSheet* self, uint id) => WizardC.Help.Add((int)id);

	/// <summary>Before and after an Aero wizard runs: the host has one visual style, so there is nothing to switch.</summary>
	internal static unsafe void b(WizardSheet* self, WizardSheet* other) { }

	internal static unsafe void a(WizardSheet* self, WizardSheet* other) { }

	internal static class WizardC
	{
		public static readonly System.Collections.Generic.List<int> Help = new System.Collections.Generic.List<int>();
	}

	// ---- WizardPage: the wizard page ----

	/// <summary>
	/// Constructor: the library page with its template, caption and header ids; +160 the page's ID,
	/// +164 the button kind that ksq reads, +168 included (1), +172/+176 back and next targets (0 =
	/// neighbour), +184 the "may go on" flag: 1, as nothing but a host page's sub-dialog changes it.
	/// </summary>
	internal static unsafe WizardPage* a(WizardPage* self, int id, WizardPage.a kind, uint templateId, uint captionId, uint titleId, uint subtitleId)
	{
		Mfc.InitPage((int)self, (int)templateId, WizardAndHintTables.WizardPage, (int)captionId);
		*(int*)((byte*)self + 160) = id;
		*(int*)((byte*)self + 164) = (int)kind;
		*(int*)((byte*)self + 168) = 1;
		*(int*)((byte*)self + 184) = 1;
		a(self, titleId, subtitleId);
		return self;
	}

	/// <summary>OnSetActive: the library's, then the wizard buttons for the page's position.</summary>
	internal static unsafe int g(WizardPage* self)
	{
		int result = f((CPropertyPage*)self);
		ksq((WizardPage*)self);
		return result;
	}

	/// <summary>A page of the given kind (table and size) built on the WizardPage constructor.</summary>
	internal static unsafe int Page(uint size, ClassTable t, int id, int kind, uint templateId)
	{
		WizardPage* p = a((WizardPage*)e(size), id, (WizardPage.a)kind, templateId, 0u, 0u, 0u);
		*(int*)p = Vt.Of(t);
		return (int)p;
	}

	internal static unsafe yr* a(yr* self, int id, uint templateId) => (yr*)Page(200, WizardAndHintTables.yr, id, 1, templateId);

	internal static unsafe aim* a(aim* self, int id, uint templateId) => (aim*)Page(200, WizardAndHintTables.aim, id, 1, templateId);

	internal static unsafe fiq* a(fiq* self, int id, uint templateId) => (fiq*)Page(200, WizardAndHintTables.fiq, id, 1, templateId);

	/// <summary>fan: two bound controls (CWnd at +192, +284).</summary>
	internal static unsafe fan* a(fan* self, int id, uint templateId)
	{
		int p = Page(368, WizardAndHintTables.fan, id, 2, templateId);
		Mfc.InitWnd(p + 192, Lib.CWnd);
		Mfc.InitWnd(p + 284, Lib.CWnd);
		return (fan*)p;
	}

	/// <summary>A host page (eyn kinds): its ayg data block at +192, the sub-dialog at +224; it may go on (+184) once the sub-dialog reports a change.</summary>
	internal static unsafe eyn* a(eyn* self, ClassTable t, int id, uint templateId)
	{
		int p = Page(228, t, id, 2, templateId);
		*(int*)(p + 184) = 0;
		b((ayg*)(p + 192));
		return (eyn*)p;
	}

	/// <summary>yr: e is its own OnSetActive step (buttons, +192 cleared); h whether its links may be used (+184).</summary>
	internal static unsafe void e(yr* self) => d(self);

	internal static unsafe int h(yr* self) => l((WizardPage*)self);

	/// <summary>fan shows a profile's two names in its controls 4466 and 4465.</summary>
	internal static unsafe void a(fan* self, e72* profile)
	{
		a(*(int*)((byte*)self + 192 + 32), e((CSimpleStringT*)((byte*)profile + 4)));
		a(*(int*)((byte*)self + 284 + 32), e((CSimpleStringT*)((byte*)profile + 8)));
	}

	// ---- eyn: the page hosting a settings sub-dialog ----

	internal static unsafe void a(eyn* self, fsw* exchange) => a((WizardPage*)self, exchange);

	/// <summary>OnInitDialog: the library's, then the sub-dialog from the page's factory, made as a child.</summary>
	internal static unsafe int InitHost(eyn* self)
	{
		int result = d((CDialog*)self);
		int child = Vt.Call((int)self, "CreateChild");
		*(int*)((byte*)self + 224) = child;
		if (child != 0) a((CDialog*)child, *(int*)(child + 84), (CWnd*)self);
		return result;
	}

	/// <summary>Leaving the page: the sub-dialog's controls go back into its data.</summary>
	internal static unsafe void l(eyn* self)
	{
		int child = *(int*)((byte*)self + 224);
		if (child != 0 && *(int*)(child + 32) != 0) c((CWnd*)child, 1);
	}

	/// <summary>"Modified" from the sub-dialog: the page may go on, and the buttons follow.</summary>
	internal static unsafe void a(eyn* self, int modified)
	{
		b((WizardPage*)self, modified);
		ksq((WizardPage*)self);
	}

	// ---- the sub-dialogs ----

	/// <summary>
	/// aas/mg part, in place: the library dialog on the template, +120 the owner page, +128
	/// initialised (0), +132 a CString, +140 the data (ayg*), +156 the data's profile name as handed in
	/// (the changed checks compare with it), +176 mg's value; bound CWnds.
	/// </summary>
	static unsafe T* Sub<T>(T* self, ClassTable t, int templateId, CWnd* parent, ayg* data, params int[] wnds) where T : unmanaged
	{
		int p = (int)self;
		Mfc.InitDialog(p, templateId, t, (int)parent);
		*(int*)(p + 120) = (int)parent;
		kve((CString*)(p + 132));
		*(int*)(p + 140) = (int)data;
		kcm((CString*)(p + 156), (CString*)((byte*)data + 12));
		foreach (int w in wnds) Mfc.InitWnd(p + w, Lib.CWnd);
		return self;
	}

	internal static unsafe a1l* a(a1l* self, CWnd* parent, ayg* data) => Sub(self, WizardAndHintTables.a1l, 4600, parent, data, 180, 264);

	internal static unsafe ai7* a(ai7* self, CWnd* parent, ayg* data) => Sub(self, WizardAndHintTables.ai7, 4601, parent, data, 180, 268);

	internal static unsafe dw* a(dw* self, CWnd* parent, ayg* data) => Sub(self, WizardAndHintTables.dw, 4602, parent, data, 196);

	internal static unsafe a0q* a(a0q* self, CWnd* parent, ayg* data) => Sub(self, WizardAndHintTables.a0q, 4604, parent, data, 180, 264, 352, 440, 524, 608);

	/// <summary>de: the style from the wizard's settings kept at +520.</summary>
	internal static unsafe de* a(de* self, CWnd* parent, ayg* data, int style)
	{
		Sub(self, WizardAndHintTables.de, 4603, parent, data, 180, 264, 352, 436);
		*(int*)((byte*)self + 520) = style;
		return self;
	}

	/// <summary>ade (no maker in the files; 360 bytes): bound controls at +180 and +276, names at +264 and +268.</summary>
	internal static unsafe ade* a(ade* self, CWnd* parent, ayg* data)
	{
		Sub(self, WizardAndHintTables.ade, 4605, parent, data, 180, 276);
		kve((CString*)((byte*)self + 264));
		kve((CString*)((byte*)self + 268));
		return self;
	}

	/// <summary>OnInitDialog of ai7, dw, a0q and ade as h(a1l*): the base, the profile's name into the control bound to 4257, the dependent enabling, then initialised.</summary>
	static unsafe int InitSub(int self, int nameControl, Action follow = null)
	{
		d((aas*)self);
		a((CWnd*)(self + nameControl), e((CSimpleStringT*)(*(int*)(self + 140) + 12)));
		follow?.Invoke();
		*(int*)(self + 128) = 1;
		return 1;
	}

	/// <summary>dw's two choices: the value, then "modified".</summary>
	internal static unsafe void a(dw* self, int value)
	{
		a((mg*)self, value);
		a((aas*)self, 1);
	}

	/// <summary>a1l: control 4284 follows check box 4289.</summary>
	internal static unsafe void g(a1l* self)
	{
		c((CWnd*)self, 1);
		d(kuv((CWnd*)self, 4284), *(int*)((byte*)self + 348));
	}

	/// <summary>de: 4198 and 4200 follow check box 4395 (as dtf's follow 4288).</summary>
	internal static unsafe void h(de* self)
	{
		c((CWnd*)self, 1);
		d(kuv((CWnd*)self, 4198), *(int*)((byte*)self + 348));
		d(kuv((CWnd*)self, 4200), *(int*)((byte*)self + 348));
	}

	/// <summary>de: 4394 is usable only with a nonzero style.</summary>
	internal static unsafe void i(de* self) => d(kuv((CWnd*)self, 4394), *(int*)((byte*)self + 520) != 0 ? 1 : 0);

	/// <summary>ai6's OnInitDialog: the library dialog's.</summary>
	internal static unsafe void b(ai6* self) => d((CDialog*)self);

	/// <summary>The wizard's settings object: the style the sub-dialog de is made with (+4).</summary>
	internal static unsafe int a(dw3* holder) => holder == null ? 0 : *(int*)((byte*)holder + 4);

	/// <summary>fo4 (1104 bytes; no maker in the files): the BasePage page on its template, eleven bound CWnds, +1100 no record.</summary>
	internal static unsafe fo4* Construct(fo4* self)
	{
		a((BasePage*)self, (uint)Fo4Template, 0u, 56u);
		*(int*)self = Vt.Of(WizardAndHintTables.fo4);
		for (int off = 176; off < 1100; off += 84) Mfc.InitWnd((int)self + off, Lib.CWnd);
		return self;
	}

	/// <summary>fo4's step on activation and on destroy (f, b): the files show no state it reads.</summary>
	internal static unsafe void g(fo4* self)
	{
	}
}
