/*
 * ShmHost: a stand-in for the shared memory of the host control program, which the wrapper in
 * ObriRa.Pos.Shm.Wrapper reaches through [DllImport("ShmHost")]. The host program and its native
 * library are not part of this repository and cannot be rebuilt, so this library gives the same
 * exports, written from the wrapper's call sites (Chamber.cs, Installation.cs), plus the attach
 * and detach exports its constructors and finalizers use.
 *
 * The shared memory is a plain text file named by the environment variable POS_SHM_FILE, one
 * Key=Value per line. Plant keys carry the name of what they store (Chambers, NumChambers,
 * SerialNumber, RegCode, NumLicences, RptFile, ...). Chamber keys start with Chamber<index>. and
 * indexed entries end in [i] (Chamber0.ControllerSetpointValue[2]=21.5). No variable or no file
 * means the host is not running: attaching gives NULL, getters give 0 or NULL, setters do nothing.
 * Every setter writes the whole file back and every call reloads it when it changed, so processes
 * attached to the same file see each other's values. Licence data come only from the file.
 * Commands with no value to keep (ProgStart, WriteReport, ...) are posted to the chamber's Request
 * key for the host; report entries are appended to the file named by RptFile. Self_DeleteShmFile
 * removes the file of that path, Self_DeleteAllShmFiles the one named by POS_SHM_FILE.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* One handle type serves the plant (chamber -1) and its chambers. */
typedef struct Handle { int chamber; char path[]; } CAnlage, CKammer, H;
typedef const char *str;
typedef struct { char *key, *val; } Entry;

static Entry *tab;         /* the values of the file named by loaded */
static int count, cap;
static char *loaded;
static struct stat seen;   /* that file as it was when loaded or saved */
static char kb[256];       /* the key built last */

static void clear(void)
{
    for (int i = 0; i < count; i++) { free(tab[i].key); free(tab[i].val); }
    count = 0;
    free(loaded);
    loaded = NULL;
}

static Entry *entry(const char *key)
{
    for (int i = 0; i < count; i++)
        if (!strcmp(tab[i].key, key)) return &tab[i];
    return NULL;
}

static void set_entry(const char *key, const char *val)
{
    Entry *e = entry(key);
    char *v = strdup(val);
    if (!e) {
        if (count == cap) tab = realloc(tab, (cap = cap ? 2 * cap : 64) * sizeof *tab);
        e = &tab[count++];
        e->key = strdup(key);
        e->val = NULL;
    }
    free(e->val);
    e->val = v;
}

/* Makes tab hold the file of h; 0 when there is no handle or no file (host not running). */
static int load(H *h)
{
    struct stat st;
    if (!h || stat(h->path, &st)) { clear(); return 0; }
    if (loaded && !strcmp(loaded, h->path) && st.st_ino == seen.st_ino && st.st_size == seen.st_size
        && st.st_mtim.tv_sec == seen.st_mtim.tv_sec && st.st_mtim.tv_nsec == seen.st_mtim.tv_nsec)
        return 1;
    clear();
    FILE *f = fopen(h->path, "r");
    if (!f) return 0;
    char *line = NULL, *eq;
    size_t size = 0;
    ssize_t len;
    while ((len = getline(&line, &size, f)) > 0) {
        if (line[len - 1] == '\n') line[len - 1] = 0;
        if ((eq = strchr(line, '='))) { *eq = 0; set_entry(line, eq + 1); }
    }
    free(line);
    fclose(f);
    loaded = strdup(h->path);
    seen = st;
    return 1;
}

/* Writes tab back through a new file renamed over the old one, so readers never see half of it. */
static void save(void)
{
    char tmp[strlen(loaded) + 16];
    sprintf(tmp, "%s.%d", loaded, (int)getpid());
    FILE *f = fopen(tmp, "w");
    if (!f) return;
    for (int i = 0; i < count; i++) fprintf(f, "%s=%s\n", tab[i].key, tab[i].val);
    fclose(f);
    rename(tmp, loaded);
    stat(loaded, &seen);
}

static const char *get(H *h, const char *key)
{
    Entry *e;
    return load(h) && (e = entry(key)) ? e->val : NULL;
}

static void put(H *h, const char *key, const char *val)
{
    if (load(h)) { set_entry(key, val ? val : ""); save(); }
}

/* name, prefixed with the chamber and followed by n indices. */
static const char *key(H *h, const char *name, int n, int a, int b, int c)
{
    int ix[3] = { a, b, c }, at = h && h->chamber >= 0 ? sprintf(kb, "Chamber%d.", h->chamber) : 0;
    at += snprintf(kb + at, 128, "%s", name);
    for (int i = 0; i < n; i++) at += sprintf(kb + at, "[%d]", ix[i]);
    return kb;
}

/* Values are kept as text in the width of the setter's C type and read back in the getter's. */
static void put_I(H *h, const char *k, long long v) { char b[24]; sprintf(b, "%lld", v); put(h, k, b); }
static void put_D(H *h, const char *k, double v) { char b[32]; sprintf(b, "%.17g", v); put(h, k, b); }
static void put_F(H *h, const char *k, float v) { char b[32]; sprintf(b, "%.9g", v); put(h, k, b); }
static void put_S(H *h, const char *k, const char *v) { put(h, k, v); }
static long long get_I(H *h, const char *k) { const char *v = get(h, k); return v ? strtoll(v, NULL, 10) : 0; }
static double get_D(H *h, const char *k) { const char *v = get(h, k); return v ? strtod(v, NULL) : 0; }
static float get_F(H *h, const char *k) { return (float)get_D(h, k); }
static const char *get_S(H *h, const char *k) { return get(h, k); }

/* Index of the lowest entry whose <name>[i] holds id (name is a family's Id key), -1 when none. */
static int find(H *h, const char *name, uint16_t id)
{
    int best = -1;
    if (!load(h)) return -1;
    size_t n = strlen(strcat((char *)key(h, name, 0, 0, 0, 0), "["));
    for (int i = 0; i < count; i++)
        if (!strncmp(tab[i].key, kb, n) && strtol(tab[i].val, NULL, 10) == id) {
            int at = atoi(tab[i].key + n);
            if (best < 0 || at < best) best = at;
        }
    return best;
}

static void bits(H *h, const char *k, uint32_t set, uint32_t del)
{
    put_I(h, k, ((uint32_t)get_I(h, k) | set) & ~del);
}

static int within(H *h, double v, const char *min, const char *max, uint16_t i)
{
    return get_D(h, key(h, min, 1, i, 0, 0)) <= v && v <= get_D(h, key(h, max, 1, i, 0, 0));
}

/* Commands for the host are posted to the chamber's Request key, where the host picks them up. */
static void request(H *h, const char *format, ...)
{
    char b[600];
    va_list a;
    va_start(a, format);
    vsnprintf(b, sizeof b, format, a);
    va_end(a);
    put(h, key(h, "Request", 0, 0, 0, 0), b);
}

/* Report entries are appended to the plant's report file RptFile, one "code<TAB>text" a line. */
static void report(H *h, const char *text, uint16_t code)
{
    const char *path = get(h, "RptFile");
    FILE *f = path && *path ? fopen(path, "a") : NULL;
    if (f) { fprintf(f, "%u\t%s\n", code, text ? text : ""); fclose(f); }
}

#define S(x) ((x) ? (x) : "")
#define K0(n) key(h, n, 0, 0, 0, 0)
#define K1(n, i) key(h, n, 1, i, 0, 0)
#define K2(n, i, j) key(h, n, 2, i, j, 0)
/* Getter and setter shapes: no index, index first, index (slot, num) last, two indices. */
#define G0(X, T, f, n) T f(H *h) { return (T)get_##X(h, K0(n)); }
#define S0(X, T, f, n) void f(H *h, T v) { put_##X(h, K0(n), v); }
#define G1(X, T, f, n) T f(H *h, uint16_t i) { return (T)get_##X(h, K1(n, i)); }
#define S1(X, T, f, n) void f(H *h, uint16_t i, T v) { put_##X(h, K1(n, i), v); }
#define SL(X, T, f, n) void f(H *h, T v, uint16_t i) { put_##X(h, K1(n, i), v); }
#define G2(X, T, f, n) T f(H *h, uint16_t i, uint16_t j) { return (T)get_##X(h, K2(n, i, j)); }
#define S2(X, T, f, n) void f(H *h, uint16_t i, uint16_t j, T v) { put_##X(h, K2(n, i, j), v); }
/* Pairs named Self_Get<n> and Self_Set<n>. */
#define P0(X, T, n) G0(X, T, Self_Get##n, #n) S0(X, T, Self_Set##n, #n)
#define P1(X, T, n) G1(X, T, Self_Get##n, #n) S1(X, T, Self_Set##n, #n)
#define PL(X, T, n) G1(X, T, Self_Get##n, #n) SL(X, T, Self_Set##n, #n)
#define P2(X, T, n) G2(X, T, Self_Get##n, #n) S2(X, T, Self_Set##n, #n)
/* By id: entry found through the family's Id key; an unknown id reads nothing and writes nothing. */
#define BG(X, T, f, n, id) T f(H *h, uint16_t d) { return (T)get_##X(h, K1(n, find(h, id, d))); }
#define BS(X, T, f, n, id) void f(H *h, uint16_t d, T v) { int i = find(h, id, d); if (i >= 0) put_##X(h, K1(n, i), v); }
#define BP(X, T, get, set, n, id) BG(X, T, get, n, id) BS(X, T, set, n, id)
#define BI(f, id) int32_t f(H *h, uint16_t d) { return find(h, id, d); }
/* Set/Del pairs set and clear bits. */
#define BITS(set, del, n) void set(H *h, uint16_t v) { bits(h, K0(n), v, 0); } \
    void del(H *h, uint16_t v) { bits(h, K0(n), 0, v); }
/* Alarm and warning checks: nonzero when the entry's value lies outside its limits. */
#define CHECK(f, n, min, max) int32_t f(H *h, uint16_t i) { return !within(h, get_D(h, K1(n, i)), min, max, i); }
#define RGB(F) P1(I, uint8_t, F##Red) P1(I, uint8_t, F##Green) P1(I, uint8_t, F##Blue)
#define NAMES(F) P1(I, uint16_t, F##Id) P1(I, uint32_t, F##Mode) P1(S, str, F##LName) P1(S, str, F##SName)

/* Attaching and detaching, used by the Installation and Chamber constructors and finalizers. */
static H *attach(int chamber)
{
    const char *path = getenv("POS_SHM_FILE");
    struct stat st;
    if (!path || stat(path, &st)) return NULL;
    H *h = malloc(sizeof *h + strlen(path) + 1);
    h->chamber = chamber;
    strcpy(h->path, path);
    return h;
}

CAnlage *Shm_AttachUnit(void) { return attach(-1); }
CKammer *Shm_AttachChamber(int32_t index) { return attach(index); }
void Shm_Detach(H *h) { free(h); }

/* The plant (Installation). */
G0(S, str, GetChambers1, "Chambers")
G0(I, int32_t, GetNumChambers1, "NumChambers")
G0(I, int32_t, GetNumLicences1, "NumLicences")
G0(S, str, GetRptFile1, "RptFile")
void WriteRptEntry1(H *h, const char *text, uint16_t code) { report(h, text, code); }
S0(I, uint16_t, SetLanguage1, "Language")
G0(I, int32_t, GetLanguage1, "Language")
#define UNIT(n) G0(S, str, Get##n##1, #n) S0(S, str, Set##n##1, #n)
UNIT(SystemPath) UNIT(ReportPath) UNIT(HelpPath) UNIT(InitPath)
G0(I, uint16_t, getExitMode1, "ExitMode") S0(I, uint16_t, setExitMode1, "ExitMode")
G0(I, uint16_t, getAllPass1, "AllPass") S0(I, uint16_t, setAllPass1, "AllPass")
G0(I, int32_t, getSerialNumber1, "SerialNumber")
G0(S, str, getRegCode1, "RegCode")
G0(I, int32_t, getPccWinMode1, "PccWinMode")
G0(I, int32_t, getVersionNumber1, "VersionNumber")
G0(S, str, getSHMVersion1, "SHMVersion")

/* Files and paths without a chamber: the file named by POS_SHM_FILE, the one host file known. */
static H *env(void) { static H *e; free(e); return e = attach(-1); }
const char *Self_GetReportPath(void) { return get(env(), "ReportPath"); }
const char *Self_GetInitPath(void) { return get(env(), "InitPath"); }
void Self_DeleteShmFile(const char *name) { if (name) unlink(name); }
void Self_DeleteAllShmFiles(void) { if (getenv("POS_SHM_FILE")) unlink(getenv("POS_SHM_FILE")); }

/* The chamber: state, names, paths. */
G0(I, int32_t, Self_GetLastError, "LastError")
S0(S, str, Self_WriteLastError, "LastErrorText")
void Self_SaveSHMToFile(H *h) { if (load(h)) save(); }
void Self_WriteConfigDatei(H *h) { request(h, "WriteConfigDatei"); }
P0(S, str, LName) P0(S, str, SName) P0(S, str, SymbolName) P0(S, str, ManualName) P0(S, str, NameUser)
P0(S, str, ArchivePath) P0(S, str, PrgPath)
void Self_SetResetAllErrors(H *h) { put_I(h, K0("ResetAllErrors"), 1); }
void Self_DelResetAllErrors(H *h) { put_I(h, K0("ResetAllErrors"), 0); }
G0(I, int32_t, Self_GetResetAllErrors, "ResetAllErrors")
/* The stand-in has no hardware or drivers of its own, so there are no internal errors to find. */
void Self_CheckAllInternalErrors(H *h) { (void)h; }
CHECK(Self_CheckAlarmsAnalogInput, "AnalogInputValue", "AnalogInputAlarmMin", "AnalogInputAlarmMax")
CHECK(Self_CheckWarningsAnalogInput, "AnalogInputValue", "AnalogInputWarnMin", "AnalogInputWarnMax")
CHECK(Self_CheckAlarmsCounter, "CounterValue", "CounterAlarmMin", "CounterAlarmMax")
CHECK(Self_CheckAlarmsController, "ControllerActualValue", "ControllerAlarmMin", "ControllerAlarmMax")
CHECK(Self_CheckWarningsController, "ControllerActualValue", "ControllerWarnMin", "ControllerWarnMax")
int32_t Self_CheckInputLimitController(H *h, uint16_t i, double v)
{ return within(h, v, "ControllerLimitInputMin", "ControllerLimitInputMax", i); }
int32_t Self_CheckInputLimitAnalogOutput(H *h, uint16_t i, double v)
{ return within(h, v, "AnalogOutputLimitInputMin", "AnalogOutputLimitInputMax", i); }
P0(I, int32_t, Busy) P0(I, uint16_t, Type) P0(I, uint16_t, DataFormat) P0(I, uint16_t, ScanningRate)
P0(I, uint16_t, AccessUser)
G0(I, uint16_t, Self_GetOperatingMode, "OperatingMode")
BITS(Self_SetOperatingMode, Self_DelOperatingMode, "OperatingMode")
G0(I, uint16_t, Self_GetOperatingState, "OperatingState")
BITS(Self_SetOperatingState, Self_DelOperatingState, "OperatingState")

/* Printer and interfaces (slot no last). */
P0(I, int32_t, PrinterState) P0(I, int32_t, PrinterAvailable) P0(D, double, PrinterFeed)
P0(I, uint16_t, PrinterType) P1(D, double, PrinterMin) P1(D, double, PrinterMax)
PL(S, str, Rs232ComName) PL(I, int32_t, Rs232Baudrate) PL(I, uint16_t, Rs232Data) PL(I, int32_t, Rs232Stop)
PL(I, uint16_t, Address) PL(S, str, TCPIP_Host) PL(I, uint16_t, TCPIP_Port) PL(I, uint16_t, ComInterface)
G1(I, int32_t, Self_GetRs232Parity, "Rs232Parity")
/* Parity text to its code by the first letter: None 0, Odd 1, Even 2, Mark 3, Space 4. */
void Self_SetRs232Parity(H *h, const char *name, uint16_t no)
{
    const char *p = name && *name ? strchr("NOEMS", toupper((unsigned char)*name)) : NULL;
    put_I(h, K1("Rs232Parity", no), p ? p - "NOEMS" : 0);
}

/* Power failure, type, sizes. */
P0(I, uint16_t, PowerFailureTime) P0(I, uint16_t, PowerFailureNomCh) P0(I, uint16_t, PowerFailureActCh)
P0(F, float, PowerFailureDelta)
G0(I, uint16_t, Self_GetNumControllers, "NumControllers") G0(I, uint16_t, Self_GetNumAnalogIns, "NumAnalogIns")
G0(I, uint16_t, Self_GetNumAnalogOuts, "NumAnalogOuts") G0(I, uint16_t, Self_GetNumDigitalIns, "NumDigitalIns")
G0(I, uint16_t, Self_GetNumDigitalOuts, "NumDigitalOuts") G0(I, uint16_t, Self_GetNumCounters, "NumCounters")
G0(I, uint16_t, Self_GetNumErrors, "NumErrors") G0(I, uint16_t, Self_GetNumErrorsExt, "NumErrorsExt")
G0(I, uint16_t, Self_GetNumAnalogInIntern, "NumAnalogInIntern")
G0(I, uint16_t, Self_GetNumAnalogInExtern, "NumAnalogInExtern")
S0(I, uint16_t, Self_SetTypeMode, "TypeMode") G0(I, uint32_t, Self_GetTypeMode, "TypeMode")
P0(I, uint8_t, ChbArt) P0(I, uint32_t, EditorFlags) P0(I, uint8_t, MaxUpPrg) P0(I, uint8_t, MaxDownPrg)
P0(I, uint16_t, SymbolPosX) P0(I, uint16_t, SymbolPosY)
uint32_t Self_GetFlags(H *h, int32_t type, int32_t index, uint32_t pattern)
{ return (uint32_t)get_I(h, K2("Flags", type, index)) & pattern; }
void Self_SetFlags(H *h, int32_t type, int32_t index, uint32_t pattern) { bits(h, K2("Flags", type, index), pattern, 0); }
void Self_DelFlags(H *h, int32_t type, int32_t index, uint32_t pattern) { bits(h, K2("Flags", type, index), 0, pattern); }
int32_t Self_GetIReserve(H *h, int32_t t, int32_t p, int32_t r) { return (int32_t)get_I(h, key(h, "IReserve", 3, t, p, r)); }
void Self_SetIReserve(H *h, int32_t t, int32_t p, int32_t r, uint16_t v) { put_I(h, key(h, "IReserve", 3, t, p, r), v); }
double Self_GetDReserve(H *h, int32_t t, int32_t p, int32_t r) { return get_D(h, key(h, "DReserve", 3, t, p, r)); }
void Self_SetDReserve(H *h, int32_t t, int32_t p, int32_t r, double v) { put_D(h, key(h, "DReserve", 3, t, p, r), v); }
G0(I, int32_t, Self_isCheckErrorOff, "CheckErrorOff") S0(I, int32_t, Self_setCheckErrorOff, "CheckErrorOff")
G0(I, int32_t, Self_isCheckErrorPLCOff, "CheckErrorPLCOff") S0(I, int32_t, Self_setCheckErrorPLCOff, "CheckErrorPLCOff")
G0(I, int32_t, Self_isWatchdogDriver, "WatchdogDriver") S0(I, int32_t, Self_setWatchdogDriver, "WatchdogDriver")
G0(I, int32_t, Self_isWatchdogDriverActive, "WatchdogDriverActive")
S0(I, int32_t, Self_setWatchdogDriverActive, "WatchdogDriverActive")
S0(I, int32_t, Self_setWatchdogDriverError, "WatchdogDriverError")

/* The command queue: entries "command coCommand no value;" in the chamber's Queue key. WriteQueue
 * returns the entries queued, ReadQueue those there were before it took the first. */
static uint16_t entries(const char *q)
{
    uint16_t n = 0;
    while (q && (q = strchr(q, ';'))) n++, q++;
    return n;
}

uint16_t Self_WriteQueue(H *h, uint8_t command, uint8_t coCommand, uint8_t no, float val)
{
    const char *q = S(get(h, K0("Queue")));
    char b[strlen(q) + 64];
    sprintf(b, "%s%u %u %u %.9g;", q, command, coCommand, no, val);
    put(h, K0("Queue"), b);
    return entries(b);
}

/* Text is written into each buffer only as far as the caller's text had room. */
static void fill(unsigned char *buffer, unsigned v)
{
    if (buffer) snprintf((char *)buffer, strlen((char *)buffer) + 1, "%u", v);
}

uint16_t Self_ReadQueue(H *h, unsigned char *command, unsigned char *coCommand, unsigned char *no, float *val)
{
    const char *q = get(h, K0("Queue"));
    unsigned c, co, o;
    float v;
    uint16_t n = entries(q);
    if (!n || sscanf(q, "%u %u %u %f", &c, &co, &o, &v) != 4) return 0;
    char *rest = strdup(strchr(q, ';') + 1);
    put(h, K0("Queue"), rest);
    free(rest);
    fill(command, c);
    fill(coCommand, co);
    fill(no, o);
    if (val) *val = v;
    return n;
}

void Self_WriteReport(H *h) { request(h, "WriteReport"); }
void Self_WriteReportEntry(H *h, const char *value, uint16_t code) { report(h, value, code); }

/* Analog inputs. */
NAMES(AnalogInput) RGB(AnalogInput)
P1(S, str, AnalogInputUnit) P1(D, double, AnalogInputAlarmMin) P1(D, double, AnalogInputAlarmMax)
P1(D, double, AnalogInputWarnMin) P1(D, double, AnalogInputWarnMax) P2(D, double, AnalogInputThreshold)
P1(D, double, AnalogInputValue) P1(I, uint16_t, AnalogInputControllerNoTol)
G1(D, double, Self_GetAnalogInputMinOrg, "AnalogInputMinOrg") G1(D, double, Self_GetAnalogInputMaxOrg, "AnalogInputMaxOrg")
BP(D, double, Self_GetAnalogInputById, Self_SetAnalogInputById, "AnalogInputValue", "AnalogInputId")
BI(Self_GetAnalogInputIndexById, "AnalogInputId")

/* Controllers. setSetpointValue and setActualValue write the same values as
 * SetControllerSetpointValue and SetControllerActualValue. */
NAMES(Controller)
P1(S, str, ControllerUnit) P1(D, double, ControllerAlarmMin) P1(D, double, ControllerAlarmMax)
P1(D, double, ControllerWarnMin) P1(D, double, ControllerWarnMax)
P1(D, double, ControllerLimitInputMin) P1(D, double, ControllerLimitInputMax)
P2(D, double, ControllerTolMin) P2(D, double, ControllerTolMax) P2(D, double, ControllerThreshold)
S1(D, double, Self_setSetpointValue, "ControllerSetpointValue") G1(D, double, Self_GetSetpointValue, "ControllerSetpointValue")
S1(D, double, Self_setActualValue, "ControllerActualValue") G1(D, double, Self_GetActualValue, "ControllerActualValue")
RGB(ControllerSet) RGB(ControllerAct)
G1(D, double, Self_GetControllerInputMinOrg, "ControllerInputMinOrg")
G1(D, double, Self_GetControllerInputMaxOrg, "ControllerInputMaxOrg")
P1(D, double, ControllerSetpointValue) P1(D, double, ControllerActualValue)
BP(D, double, Self_GetControllerSetpointValueById, Self_SetControllerSetpointValueById,
   "ControllerSetpointValue", "ControllerId")
BP(D, double, Self_GetControllerActualValueById, Self_SetControllerActualValueById,
   "ControllerActualValue", "ControllerId")
BI(Self_GetControllerIndexById, "ControllerId")

/* Analog outputs. */
NAMES(AnalogOutput) RGB(AnalogOutput)
P1(S, str, AnalogOutputUnit) P1(D, double, AnalogOutputLimitInputMin) P1(D, double, AnalogOutputLimitInputMax)
G1(D, double, Self_GetAnalogOutputInputMinOrg, "AnalogOutputInputMinOrg")
G1(D, double, Self_GetAnalogOutputInputMaxOrg, "AnalogOutputInputMaxOrg")
P1(D, double, AnalogOutputValue)
BP(D, double, Self_GetAnalogOutputValueById, Self_SetAnalogOutputValueById,
   "AnalogOutputValue", "AnalogOutputId")
BI(Self_GetAnalogOutputIndexById, "AnalogOutputId")

/* Digital inputs and outputs. */
NAMES(DigitalInput) RGB(DigitalInput)
G1(I, int32_t, Self_GetDigitalInputValue, "DigitalInputValue") S1(I, int32_t, Self_SetDigitalInValue, "DigitalInputValue")
BP(I, int32_t, Self_GetDigitalInputValueById, Self_SetDigitalInValueById,
   "DigitalInputValue", "DigitalInputId")
BI(Self_GetDigitalInputIndexById, "DigitalInputId")
NAMES(DigitalOutput) RGB(DigitalOutput)
P1(I, int32_t, DigitalOutputValue)
BP(I, int32_t, Self_GetDigitalOutputValueById, Self_SetDigitalOutValueById,
   "DigitalOutputValue", "DigitalOutputId")
BI(Self_GetDigitalOutputIndexById, "DigitalOutputId")

/* Errors (and messages, which share them). */
P1(I, uint32_t, ErrorClass) P1(S, str, ErrorText) P1(I, int32_t, ErrorStatus) P1(I, uint16_t, ErrorId)
P1(I, int32_t, ErrorCheckActive)
BP(I, int32_t, Self_GetErrorStatusById, Self_SetErrorStatusById, "ErrorStatus", "ErrorId")
BP(S, str, Self_GetErrorTextById, Self_SetErrorTextById, "ErrorText", "ErrorId")
BP(I, int32_t, Self_GetErrorCheckActiveById, Self_SetErrorCheckActiveById, "ErrorCheckActive", "ErrorId")
BI(Self_GetErrorIndexById, "ErrorId")

/* Counters. */
NAMES(Counter) RGB(Counter)
P1(S, str, CounterUnit) P1(S, str, CounterErrorText)
G1(D, double, Self_GetCounterValue, "CounterValue") S1(D, double, Self_SetCounter, "CounterValue")
P1(D, double, CounterAlarmMin) P1(D, double, CounterAlarmMax) P1(D, double, CounterDivisor)
G1(D, double, Self_GetCounterAlarmMinOrg, "CounterAlarmMinOrg")
G1(D, double, Self_GetCounterAlarmMaxOrg, "CounterAlarmMaxOrg")
BP(D, double, Self_GetCounterValueById, Self_SetCounterById, "CounterValue", "CounterId")

/* Archive. */
void Self_StartArchiv(H *h, const char *name, uint16_t timeNormal, uint16_t timeTurbo, int32_t archiveConditional)
{
    request(h, "StartArchiv %s %u %u %d", S(name), timeNormal, timeTurbo, archiveConditional);
    put_I(h, K0("ArchiveState"), 1);
}
void Self_StopArchiv(H *h) { request(h, "StopArchiv"); put_I(h, K0("ArchiveState"), 0); }
P0(S, str, ArchiveNameStarter) P0(S, str, ArchiveNameStopper) P0(S, str, ArchiveName)
P0(I, int32_t, ArchiveTimeStart) P0(I, int32_t, ArchiveState) P0(I, int32_t, ArchiveTimeStop)
P0(S, str, ArchiveComment) P0(I, uint16_t, ArchiveTimeRefresh) P0(I, uint16_t, ArchiveTimeScroll)
P0(I, uint16_t, ArchiveTimeNormal) P0(I, uint16_t, ArchiveTimeTurbo) P0(I, int32_t, ArchiveModeTurbo)
G0(I, uint16_t, Self_GetArchiveOption, "ArchiveOption")
BITS(Self_SetArchiveOption, Self_DelArchivOption, "ArchiveOption")
P0(I, uint16_t, ArchiveActPage) P1(I, uint16_t, ArchiveReserve) P1(I, uint8_t, ArchiveFlags)

/* Programs (num last for the program entries). */
void Self_InitZpgPrgList(H *h) { request(h, "InitZpgPrgList"); }
void Self_DoZpgDownload(H *h, const char *prgName, uint16_t mem) { request(h, "DoZpgDownload %s %u", S(prgName), mem); }
void Self_DoZpgUpload(H *h) { request(h, "DoZpgUpload"); }
void Self_StartZpgPrg(H *h, const char *prgName, uint16_t val)
{
    request(h, "StartZpgPrg %s %u", S(prgName), val);
    put_I(h, K0("ZpgAutoState"), 1);
}
void Self_StopZpgPrg(H *h) { request(h, "StopZpgPrg"); put_I(h, K0("ZpgAutoState"), 0); }
G0(I, int32_t, Self_GetZpgAutoState, "ZpgAutoState")
PL(I, uint16_t, ZpgTotalLoops) PL(I, uint16_t, ZpgActLoops) PL(I, uint16_t, ZpgPrgNum)
PL(D, double, ZpgPrgTimeTotal) PL(D, double, ZpgPrgTimeActive) PL(I, uint16_t, ZpgPrgActLine)
PL(I, uint32_t, ZpgPrgActLineTime) PL(I, uint16_t, ZpgPrgActLoopMode) PL(I, uint16_t, ZpgPrgActWait)
P0(I, uint16_t, ZpgForerunStep) P0(I, uint32_t, ZpgForerunTime)
S0(I, uint16_t, Self_SetZpgDownPrgNum, "ZpgDownPrgNum") G0(I, uint16_t, Self_GetZpgDownPrgNumber, "ZpgDownPrgNum")
G0(I, uint16_t, Self_GetZpgPrgMode, "ZpgPrgMode")
BITS(Self_SetZpgPrgMode, Self_DelZpgPrgMode, "ZpgPrgMode")
P1(I, int32_t, ZpgPrgUsed) P1(I, uint16_t, ZpgPrgListSteps) P1(S, str, ZpgPrgListName)
S0(I, uint16_t, Self_SetZpgCountPrg, "ZpgPrgCount") G0(I, uint16_t, Self_GetZpgPrgCount, "ZpgPrgCount")
P0(S, str, ZpgPrgName) P0(S, str, ZpgPrgDownName) P0(S, str, ZpgNameStopper) P0(S, str, ZpgNameStarter)
P0(I, int32_t, ZpgTimeStop) P0(I, int32_t, ZpgTimeStart)
void Self_ProgDownload(H *h, const char *prgName, uint16_t prgPlace) { request(h, "ProgDownload %s %u", S(prgName), prgPlace); }
void Self_ProgStart(H *h, int32_t prgPlace, int32_t loops) { request(h, "ProgStart %d %d", prgPlace, loops); }
void Self_ProgConvert(H *h, uint16_t convert, const char *prgname) { request(h, "ProgConvert %u %s", convert, S(prgname)); }

/* Remote session, process, versions. */
G0(S, str, Self_GetRemoteHost, "RemoteHost") G0(S, str, Self_GetRemoteUser, "RemoteUser")
void Self_SetRemoteUserHostName(H *h, const char *user, const char *host)
{
    put_S(h, K0("RemoteUser"), user);
    put_S(h, K0("RemoteHost"), host);
}
P0(I, int32_t, ProcessAction) P0(I, int32_t, ProcessState) P0(I, int32_t, Progress)
P0(S, str, OrderNo) P0(S, str, FlashVer) P0(S, str, SpsVer) P0(S, str, TouchVer)
S0(I, int32_t, Self_SetSpsSize, "SpsSize") G0(I, int32_t, Self_getSpsSize, "SpsSize")
