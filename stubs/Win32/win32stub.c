/*
 * Stand-in for the Windows API DLLs (advapi32, kernel32, user32, gdi32, shell32, wtsapi32, userenv)
 * on Linux under Mono.
 *
 * libwin32stub.so exports the Win32 entry point names that the product's P/Invokes reach
 * (dllmap.config maps the DLL names to this library). Every export takes its arguments as
 * intptr_t (on x86-64 ints and pointers both travel in 64-bit registers or 8-byte stack slots)
 * and hands them to ONE managed dispatcher, Win32Stub.Api.Dispatch in Win32Stub.dll (found beside
 * this .so), which does the real work. The dispatcher's function pointer is obtained on the first
 * call through Mono's embedding API, which the running mono-sgen exports.
 *
 * Last error: the args array carries one slot more than the arguments; the dispatcher writes its
 * thread's last error there and it is copied to errno, because Mono reads errno after a call whose
 * DllImport says SetLastError=true (Marshal.GetLastWin32Error then sees the Win32 code).
 *
 * Functions with string arguments are exported only as NameA (UTF-8 under Mono) and NameW
 * (UTF-16): Mono tries the exact name first, then Name+A (CharSet.Ansi/Auto) or Name+W
 * (CharSet.Unicode), so the export's suffix tells the dispatcher the encoding.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef intptr_t (*dispatch_fn)(const char *name, intptr_t *args, int count);

/* The few prototypes of Mono's embedding API (opaque pointers), resolved from the process. */
typedef void *(*get_root_domain_fn)(void);
typedef void *(*domain_get_fn)(void);
typedef int (*domain_set_fn)(void *domain, int force);
typedef void *(*thread_attach_fn)(void *domain);
typedef void *(*domain_assembly_open_fn)(void *domain, const char *name);
typedef void *(*assembly_get_image_fn)(void *assembly);
typedef void *(*class_from_name_fn)(void *image, const char *name_space, const char *name);
typedef void *(*class_get_method_from_name_fn)(void *klass, const char *name, int param_count);
typedef void *(*runtime_invoke_fn)(void *method, void *obj, void **params, void **exc);
typedef void *(*object_unbox_fn)(void *obj);

static dispatch_fn dispatcher;
static pthread_mutex_t init_lock = PTHREAD_MUTEX_INITIALIZER;

static void *mono_sym(const char *name)
{
	void *p = dlsym(RTLD_DEFAULT, name);
	if (!p) {
		static void *libmono;
		if (!libmono)
			libmono = dlopen("libmonosgen-2.0.so.1", RTLD_LAZY | RTLD_NOLOAD);
		if (libmono)
			p = dlsym(libmono, name);
	}
	if (!p) {
		fprintf(stderr, "win32stub: Mono embedding API symbol %s not found\n", name);
		abort();
	}
	return p;
}

static void die(const char *what, const char *detail)
{
	fprintf(stderr, "win32stub: %s%s%s\n", what, detail ? ": " : "", detail ? detail : "");
	abort();
}

static dispatch_fn get_dispatcher(void)
{
	dispatch_fn d = __atomic_load_n(&dispatcher, __ATOMIC_ACQUIRE);
	if (d)
		return d;
	pthread_mutex_lock(&init_lock);
	if (!dispatcher) {
		Dl_info info;
		char path[4096];
		if (!dladdr((void *)&get_dispatcher, &info) || !info.dli_fname)
			die("dladdr failed", NULL);
		snprintf(path, sizeof path, "%s", info.dli_fname);
		char *slash = strrchr(path, '/');
		if (slash)
			slash[1] = 0;
		else
			path[0] = 0;
		strncat(path, "Win32Stub.dll", sizeof path - strlen(path) - 1);

		/* Win32Stub.dll lives in the root domain (it never unloads). mono_thread_attach switches an
		 * attached thread to that domain; the caller's domain (e.g. a test's AppDomain) is set back
		 * afterwards. Later calls reach the root domain through the delegate's wrapper. */
		void *caller_domain = ((domain_get_fn)mono_sym("mono_domain_get"))();
		void *domain = ((get_root_domain_fn)mono_sym("mono_get_root_domain"))();
		((thread_attach_fn)mono_sym("mono_thread_attach"))(domain);
		void *assembly = ((domain_assembly_open_fn)mono_sym("mono_domain_assembly_open"))(domain, path);
		if (!assembly)
			die("cannot load", path);
		void *image = ((assembly_get_image_fn)mono_sym("mono_assembly_get_image"))(assembly);
		void *klass = ((class_from_name_fn)mono_sym("mono_class_from_name"))(image, "Win32Stub", "Api");
		if (!klass)
			die("class Win32Stub.Api not found in", path);
		void *method = ((class_get_method_from_name_fn)mono_sym("mono_class_get_method_from_name"))(klass, "Init", 0);
		if (!method)
			die("method Win32Stub.Api.Init not found in", path);
		void *exc = NULL;
		void *boxed = ((runtime_invoke_fn)mono_sym("mono_runtime_invoke"))(method, NULL, NULL, &exc);
		if (exc || !boxed)
			die("Win32Stub.Api.Init threw", NULL);
		d = *(dispatch_fn *)((object_unbox_fn)mono_sym("mono_object_unbox"))(boxed);
		if (!d)
			die("Win32Stub.Api.Init returned null", NULL);
		if (caller_domain && caller_domain != domain)
			((domain_set_fn)mono_sym("mono_domain_set"))(caller_domain, 1);
		__atomic_store_n(&dispatcher, d, __ATOMIC_RELEASE);
	}
	d = dispatcher;
	pthread_mutex_unlock(&init_lock);
	return d;
}

/* v holds n arguments and one more slot for the last error. */
static intptr_t call(const char *name, intptr_t *v, int n)
{
	dispatch_fn d = get_dispatcher();
	v[n] = 0;
	intptr_t r = d(name, v, n);
	errno = (int)v[n];
	return r;
}

#define P intptr_t
#define X __attribute__((visibility("default"))) intptr_t
#define E0(f) X f(void) { P v[1]; return call(#f, v, 0); }
#define E1(f) X f(P a) { P v[] = {a, 0}; return call(#f, v, 1); }
#define E2(f) X f(P a, P b) { P v[] = {a, b, 0}; return call(#f, v, 2); }
#define E3(f) X f(P a, P b, P c) { P v[] = {a, b, c, 0}; return call(#f, v, 3); }
#define E4(f) X f(P a, P b, P c, P d) { P v[] = {a, b, c, d, 0}; return call(#f, v, 4); }
#define E5(f) X f(P a, P b, P c, P d, P e) { P v[] = {a, b, c, d, e, 0}; return call(#f, v, 5); }
#define E6(f) X f(P a, P b, P c, P d, P e, P g) { P v[] = {a, b, c, d, e, g, 0}; return call(#f, v, 6); }
#define E7(f) X f(P a, P b, P c, P d, P e, P g, P h) { P v[] = {a, b, c, d, e, g, h, 0}; return call(#f, v, 7); }
#define E8(f) X f(P a, P b, P c, P d, P e, P g, P h, P i) { P v[] = {a, b, c, d, e, g, h, i, 0}; return call(#f, v, 8); }
#define E9(f) X f(P a, P b, P c, P d, P e, P g, P h, P i, P j) { P v[] = {a, b, c, d, e, g, h, i, j, 0}; return call(#f, v, 9); }
#define E10(f) X f(P a, P b, P c, P d, P e, P g, P h, P i, P j, P k) { P v[] = {a, b, c, d, e, g, h, i, j, k, 0}; return call(#f, v, 10); }
#define E11(f) X f(P a, P b, P c, P d, P e, P g, P h, P i, P j, P k, P l) { P v[] = {a, b, c, d, e, g, h, i, j, k, l, 0}; return call(#f, v, 11); }
#define E12(f) X f(P a, P b, P c, P d, P e, P g, P h, P i, P j, P k, P l, P m) { P v[] = {a, b, c, d, e, g, h, i, j, k, l, m, 0}; return call(#f, v, 12); }
/* String-taking functions: the A and W spellings only. */
#define S2(f) E2(f##A) E2(f##W)
#define S3(f) E3(f##A) E3(f##W)
#define S4(f) E4(f##A) E4(f##W)
#define S5(f) E5(f##A) E5(f##W)
#define S6(f) E6(f##A) E6(f##W)
#define S8(f) E8(f##A) E8(f##W)
#define S9(f) E9(f##A) E9(f##W)
#define S10(f) E10(f##A) E10(f##W)
#define S11(f) E11(f##A) E11(f##W)
#define S12(f) E12(f##A) E12(f##W)
#define S1(f) E1(f##A) E1(f##W)

/* ---- advapi32: registry ---- */
S9(RegCreateKeyEx)
S5(RegOpenKeyEx)
E1(RegCloseKey)
S6(RegSetValueEx)
S6(RegQueryValueEx)
S6(RegSetKeyValue)
S2(RegDeleteValue)
S4(RegDeleteKeyEx)
S2(RegDeleteKey)
S8(RegEnumKeyEx)
S12(RegQueryInfoKey)
E1(RegDisableReflectionKey)
E1(RegEnableReflectionKey)

/* ---- advapi32: tokens, SIDs, processes as another user ---- */
E3(OpenProcessToken)
E6(DuplicateTokenEx)
E4(SetTokenInformation)
E6(AdjustTokenPrivileges)
S3(LookupPrivilegeValue)
S2(ConvertStringSidToSid)
S2(ConvertSidToStringSid)
E1(GetLengthSid)
S11(CreateProcessAsUser)

/* ---- wtsapi32, userenv ---- */
E2(WTSQueryUserToken)
E1(WTSFreeMemory)
E3(CreateEnvironmentBlock)
E1(DestroyEnvironmentBlock)

/* ---- kernel32 ---- */
E0(WTSGetActiveConsoleSessionId)
S6(GetPrivateProfileString)
S4(WritePrivateProfileString)
E1(Sleep)
E0(GetCurrentThreadId)
E0(GetCurrentProcess)
S3(CreateMutex)
E1(ReleaseMutex)
E2(WaitForSingleObject)
E1(CloseHandle)
E0(GetLastError)
E1(SetLastError)
E0(AllocConsole)
E0(FreeConsole)
E2(IsWow64Process)
E2(TerminateProcess)
E3(OpenProcess)
S1(OutputDebugString)
S3(GetModuleFileName)
E1(SetErrorMode)
S1(lstrlen)
S2(lstrcmpi)
E6(MultiByteToWideChar)
E8(WideCharToMultiByte)
E2(GetSystemDefaultLocaleName)

/* ---- user32 ---- */
S2(FindWindow)
S4(FindWindowEx)
E4(PostMessage) E4(PostMessageA) E4(PostMessageW)
E4(SendMessage) E4(SendMessageA) E4(SendMessageW)
E1(GetSystemMetrics)
E1(GetDC)
E2(ReleaseDC)
E2(GetWindowLong) E2(GetWindowLongA) E2(GetWindowLongW)
E3(SetWindowLong) E3(SetWindowLongA) E3(SetWindowLongW)
E7(SetWindowPos)
E2(ShowWindow)
E2(ShowWindowAsync)
E1(SetForegroundWindow)
E1(IsWindowVisible)
E2(GetWindowRect)
E9(UpdateLayeredWindow)
E2(GetScrollPos)
E3(RegisterDeviceNotification) E3(RegisterDeviceNotificationA) E3(RegisterDeviceNotificationW)
E1(UnregisterDeviceNotification)

/* ---- gdi32 ---- */
E2(GetDeviceCaps)
S4(CreateDC)
E1(DeleteDC)
E1(CreateCompatibleDC)
E1(DeleteObject)
E2(SelectObject)

/* ---- shell32 ---- */
E4(SHChangeNotify)
