// Stand-in for the C runtime calls the program makes: secure and plain memory moves, wide-string
// helpers (wcsncpy_s, wcschr, wcsstr, wcstok, _wcsdup, vswprintf), fabs, _time64, localtime_s
// and the array new/delete pair.
using System;
using System.Text;

internal partial class Module1
{
	[ThreadStatic] static int tokenNext;

	/// <summary>fabs (the double behind the float abs/fabs wrappers a(float) and b(float)).</summary>
	internal static double a(double value) => Math.Abs(value);

	/// <summary>memmove_s: 0, 22 (EINVAL) for a null pointer, 34 (ERANGE) when count exceeds size (the target is cleared).</summary>
	internal static unsafe int a(void* destination, uint size, void* source, uint count)
	{
		if (count == 0) return 0;
		if (destination == null) return 22;
		if (source == null) { new Span<byte>(destination, (int)size).Clear(); return 22; }
		if (size < count) { new Span<byte>(destination, (int)size).Clear(); return 34; }
		Buffer.MemoryCopy(source, destination, size, count);
		return 0;
	}

	/// <summary>Checked memmove_s on addresses held in ints.</summary>
	internal static unsafe void c(int destination, uint size, int source, uint count) =>
		c((void*)destination, size, (void*)source, count);

	/// <summary>memmove (overlap allowed).</summary>
	internal static unsafe void* a(void* destination, void* source, uint count)
	{
		Buffer.MemoryCopy(source, destination, count, count);
		return destination;
	}

	/// <summary>wcsncpy_s: copies up to count chars and a NUL; a copy that does not fit leaves "" and gives 34.</summary>
	internal static unsafe int a(char* destination, uint size, char* source, uint count)
	{
		if (destination == null || size == 0) return 22;
		if (source == null) { *destination = '\0'; return 22; }
		uint n = 0;
		while (n < count && source[n] != '\0') n++;
		if (n >= size) { *destination = '\0'; return 34; }
		Buffer.MemoryCopy(source, destination, size * 2, n * 2);
		destination[n] = '\0';
		return 0;
	}

	/// <summary>wcsncpy_s with the source address in an int.</summary>
	internal static unsafe int a(char* destination, uint size, int source, uint count) =>
		a(destination, size, (char*)source, count);

	/// <summary>wcschr.</summary>
	internal static unsafe char* a(char* text, char ch)
	{
		for (; ; text++)
		{
			if (*text == ch) return text;
			if (*text == '\0') return null;
		}
	}

	/// <summary>wcsstr.</summary>
	internal static unsafe char* kzx(char* text, char* part)
	{
		int at = new string(text).IndexOf(new string(part), StringComparison.Ordinal);
		return at < 0 ? null : text + at;
	}

	/// <summary>wcstok: null text continues the previous scan (per thread); the delimiters found are overwritten with NUL.</summary>
	internal static unsafe char* b(char* text, char* delimiters)
	{
		if (text == null) text = (char*)tokenNext;
		if (text == null) return null;
		string set = new string(delimiters);
		while (*text != '\0' && set.IndexOf(*text) >= 0) text++;
		if (*text == '\0') { tokenNext = 0; return null; }
		char* end = text;
		while (*end != '\0' && set.IndexOf(*end) < 0) end++;
		if (*end != '\0') *end++ = '\0';
		tokenNext = (int)end;
		return text;
	}

	/// <summary>_wcsdup into the native heap (release with free).</summary>
	internal static unsafe char* a(char* text) => text == null ? null : Native.Text(new string(text));

	/// <summary>
	/// vswprintf(buffer, format, va_list): %[flags][width][.prec] with s, c, d, i, u, x, X, and
	/// the I64 prefix; each argument takes one 4-byte slot (I64 two). Returns the length.
	/// </summary>
	internal static unsafe int a(char* buffer, char* format, sbyte* arguments)
	{
		StringBuilder s = new StringBuilder();
		int* slot = (int*)arguments;
		for (char* f = format; *f != '\0'; f++)
		{
			if (*f != '%') { s.Append(*f); continue; }
			if (*++f == '%') { s.Append('%'); continue; }
			bool left = false, zero = false;
			for (; *f == '-' || *f == '0' || *f == '+' || *f == ' ' || *f == '#'; f++) { left |= *f == '-'; zero |= *f == '0'; }
			int width = 0, precision = -1;
			if (*f == '*') { width = *slot++; f++; }
			for (; *f >= '0' && *f <= '9'; f++) width = width * 10 + *f - '0';
			if (*f == '.') for (precision = 0, f++; *f >= '0' && *f <= '9'; f++) precision = precision * 10 + *f - '0';
			bool wide = false;
			if (f[0] == 'I' && f[1] == '6' && f[2] == '4') { wide = true; f += 3; }
			else while (*f == 'l' || *f == 'h' || *f == 'w') f++;
			long value = wide ? *(long*)slot : *slot;
			string text;
			switch (*f)
			{
				case 's': case 'S': text = Native.Str((char*)*slot) ?? "(null)"; if (precision >= 0 && text.Length > precision) text = text.Substring(0, precision); break;
				case 'c': case 'C': text = ((char)*slot).ToString(); break;
				case 'u': text = wide ? ((ulong)value).ToString() : ((uint)value).ToString(); break;
				case 'x': text = wide ? value.ToString("x") : ((uint)value).ToString("x"); break;
				case 'X': text = wide ? value.ToString("X") : ((uint)value).ToString("X"); break;
				default: text = value.ToString(); break;
			}
			slot += wide ? 2 : 1;
			if (precision > 0 && "diuxX".IndexOf(*f) >= 0) text = text.TrimStart('-').PadLeft(precision, '0').Insert(0, value < 0 ? "-" : "");
			s.Append(left ? text.PadRight(width) : text.PadLeft(width, zero && precision < 0 ? '0' : ' '));
		}
		for (int i = 0; i < s.Length; i++) buffer[i] = s[i];
		buffer[s.Length] = '\0';
		return s.Length;
	}

	/// <summary>_time64: seconds since 1970 (UTC) from the stand-in's clock, also stored at *time when given.</summary>
	internal static unsafe long a(long* time)
	{
		long now = new DateTimeOffset(Kernel.Now()).ToUnixTimeSeconds();
		if (time != null) *time = now;
		return now;
	}

	/// <summary>localtime_s(tm*, const __time64_t*): the nine ints of struct tm in local time; 22 for bad input.</summary>
	internal static unsafe int a(ajo* target, long* time)
	{
		if (target == null) return 22;
		int* tm = (int*)target;
		if (time == null || *time < 0) { for (int i = 0; i < 9; i++) tm[i] = -1; return 22; }
		DateTime t = DateTimeOffset.FromUnixTimeSeconds(*time).ToLocalTime().DateTime;
		tm[0] = t.Second; tm[1] = t.Minute; tm[2] = t.Hour; tm[3] = t.Day; tm[4] = t.Month - 1; tm[5] = t.Year - 1900;
		tm[6] = (int)t.DayOfWeek; tm[7] = t.DayOfYear - 1; tm[8] = TimeZoneInfo.Local.IsDaylightSavingTime(t) ? 1 : 0;
		return 0;
	}

	/// <summary>operator new[].</summary>
	internal static unsafe sbyte* d(uint size) => (sbyte*)Native.Alloc(size);

	/// <summary>operator delete[].</summary>
	internal static unsafe void s(void* memory) => Native.Free(memory);
}
