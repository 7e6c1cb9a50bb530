/* Stands in for the Win32 screen device, its GDI objects and the keyboard (user32, gdi32 and
   kernel32 entries that the component library's unit starts, canvases, short-cut names and
   threads call).
   This machine has no Win32 display: the screen is a 96 dpi true-colour device that draws
   nothing; GDI objects are handles from a counter; rectangle arithmetic is done here; the
   keyboard is a US layout; the mouse pointer rests at 0,0 until moved. Critical sections (the
   component library's TCriticalSection) are recursive POSIX mutexes. Windows are stood in for
   as records only (classes, handles, styles, longs): no message is sent or pumped.
   019_ElreviaVcl.dll.config maps these entries, and only these, to this library;
   041_ElreviaStudioTogether.dll.config maps 041's SetParent. */
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <pthread.h>
#include <stdio.h>
#include <strings.h>
#include <dlfcn.h>
#include <unistd.h>
#include <sys/syscall.h>

typedef int32_t BOOL;
typedef uint32_t HANDLE;

static HANDLE next_handle = 0x10000;
static HANDLE new_handle(void) { return next_handle += 4; }

/* The screen device and memory devices. */
HANDLE GetDC(HANDLE window) { return new_handle(); }
int32_t ReleaseDC(HANDLE window, HANDLE dc) { return 1; }
HANDLE CreateCompatibleDC(HANDLE dc) { return new_handle(); }
BOOL DeleteDC(HANDLE dc) { return 1; }

int32_t GetDeviceCaps(HANDLE dc, int32_t index)
{
  switch (index) {
    case 8: return 1024;          /* HORZRES */
    case 10: return 768;          /* VERTRES */
    case 12: return 32;           /* BITSPIXEL */
    case 14: return 1;            /* PLANES */
    case 24: return -1;           /* NUMCOLORS: more than a palette holds */
    case 88: case 90: return 96;  /* LOGPIXELSX, LOGPIXELSY */
    default: return 0;            /* SIZEPALETTE, RASTERCAPS ...: no palette device */
  }
}

uint32_t GetSystemPaletteEntries(HANDLE dc, uint32_t start, uint32_t count, void *entries) { return 0; }

/* GDI objects: each creation hands out a new handle; nothing is drawn. */
HANDLE GetStockObject(int32_t index) { return 0x100 + index; }
HANDLE CreatePalette(const void *palette) { return new_handle(); }
HANDLE CreatePenIndirect(const void *pen) { return new_handle(); }
HANDLE CreatePen(int32_t style, int32_t width, uint32_t color) { return new_handle(); }
HANDLE CreateBrushIndirect(const void *brush) { return new_handle(); }
HANDLE CreateSolidBrush(uint32_t color) { return new_handle(); }
HANDLE CreateFontIndirect(const void *font) { return new_handle(); }
/* Bitmaps remember their size and format, which GetObject tells (below). */
static HANDLE new_bitmap(int32_t width, int32_t height, uint32_t planes, uint32_t bits);
HANDLE CreateCompatibleBitmap(HANDLE dc, int32_t width, int32_t height) { return new_bitmap(width, height, 1, 32); }
HANDLE CreateBitmap(int32_t width, int32_t height, uint32_t planes, uint32_t bits, const void *data) { return new_bitmap(width, height, planes, bits); }
/* The system's check box picture (OBM_CHECKBOXES): four columns by three rows of 13 pixel boxes,
   as a list of check boxes measures it; no other system or module bitmap is held here. */
HANDLE LoadBitmap(int32_t instance, int32_t name) { return instance == 0 && name == 0x7FF7 ? new_bitmap(4 * 13, 3 * 13, 1, 1) : 0; }
BOOL DeleteObject(HANDLE object) { return 1; }
BOOL UnrealizeObject(HANDLE object) { return 1; }
HANDLE SelectObject(HANDLE dc, HANDLE object) { return 0x100; }
HANDLE SelectPalette(HANDLE dc, HANDLE palette, BOOL background) { return 0x100 + 15; }
uint32_t RealizePalette(HANDLE dc) { return 0; }
HANDLE LoadIcon(int32_t instance, int32_t name) { return new_handle(); }
HANDLE LoadCursor(int32_t instance, int32_t name) { return new_handle(); }

/* GetObject of a bitmap made here: its BITMAP record (packed, as the import unit declares it);
   any other handle, or too small a buffer, answers 0, as for an object the device does not hold. */
#pragma pack(push, 1)
typedef struct {
  int32_t bmType, bmWidth, bmHeight, bmWidthBytes;
  uint16_t bmPlanes, bmBitsPixel;
  void *bmBits;
} BITMAP;
#pragma pack(pop)

static struct { HANDLE handle; BITMAP bm; } *bitmaps;
static size_t bitmap_count;

static HANDLE new_bitmap(int32_t width, int32_t height, uint32_t planes, uint32_t bits)
{
  void *grown = realloc(bitmaps, (bitmap_count + 1) * sizeof *bitmaps);
  if (!grown) return 0;
  bitmaps = grown;
  memset(&bitmaps[bitmap_count], 0, sizeof *bitmaps);
  bitmaps[bitmap_count].handle = new_handle();
  bitmaps[bitmap_count].bm.bmWidth = width;
  bitmaps[bitmap_count].bm.bmHeight = height;
  bitmaps[bitmap_count].bm.bmWidthBytes = (width * (int32_t)bits + 15) / 16 * 2;  /* whole words */
  bitmaps[bitmap_count].bm.bmPlanes = (uint16_t)planes;
  bitmaps[bitmap_count].bm.bmBitsPixel = (uint16_t)bits;
  return bitmaps[bitmap_count++].handle;
}

int32_t GetObject(HANDLE object, int32_t size, void *buffer)
{
  size_t i;
  for (i = 0; i < bitmap_count; i++)
    if (bitmaps[i].handle == object) {
      if (size < (int32_t)sizeof(BITMAP)) return 0;
      memcpy(buffer, &bitmaps[i].bm, sizeof(BITMAP));
      return sizeof(BITMAP);
    }
  return 0;
}

/* Drawing state and copies: nothing is drawn and no state is kept; each setter answers what a
   new device context holds (white background, black text, opaque, copy pen). */
uint32_t SetBkColor(HANDLE dc, uint32_t color) { return 0xFFFFFF; }
int32_t SetBkMode(HANDLE dc, int32_t mode) { return 2; }
uint32_t SetTextColor(HANDLE dc, uint32_t color) { return 0x000000; }
int32_t SetROP2(HANDLE dc, int32_t mode) { return 13; }
BOOL StretchBlt(HANDLE dest, int32_t x, int32_t y, int32_t width, int32_t height, HANDLE source,
  int32_t source_x, int32_t source_y, int32_t source_width, int32_t source_height, uint32_t rop) { return 1; }
/* Drawing on a device context: nothing is drawn. */
int32_t FillRect(HANDLE dc, const void *rect, HANDLE brush) { return 1; }
uint32_t SetPixel(HANDLE dc, int32_t x, int32_t y, uint32_t color) { return color; }
BOOL Polygon(HANDLE dc, const void *points, int32_t count) { return 1; }
BOOL Polyline(HANDLE dc, const void *points, int32_t count) { return 1; }
BOOL Rectangle(HANDLE dc, int32_t left, int32_t top, int32_t right, int32_t bottom) { return 1; }

/* An 8 point system font: 13 pixels high, 6 wide on average; the layout is the Ansi
   TEXTMETRIC that the import unit declares (packed, 1-byte characters). */
#pragma pack(push, 1)
typedef struct {
  int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth,
    tmMaxCharWidth, tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
  uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined,
    tmStruckOut, tmPitchAndFamily, tmCharSet;
} TEXTMETRIC;
#pragma pack(pop)

BOOL GetTextMetrics(HANDLE dc, TEXTMETRIC *tm)
{
  memset(tm, 0, sizeof *tm);
  tm->tmHeight = 13; tm->tmAscent = 11; tm->tmDescent = 2; tm->tmInternalLeading = 2;
  tm->tmAveCharWidth = 6; tm->tmMaxCharWidth = 12; tm->tmWeight = 400;
  tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
  tm->tmFirstChar = 32; tm->tmLastChar = 255; tm->tmDefaultChar = 31; tm->tmBreakChar = 32;
  return 1;
}

/* A line of text in that font: 6 pixels a character, 13 high. */
BOOL GetTextExtentPoint32(HANDLE dc, const void *text, int32_t count, int32_t *size)
{
  size[0] = 6 * count; size[1] = 13;
  return 1;
}

/* Text laid out in that font (DrawText): nothing is drawn; with DT_CALCRECT (0x400) the rectangle
   is made as wide as the widest line and as deep as the lines. Lines end at line feeds; with
   DT_WORDBREAK (0x10) a line also breaks at the last space that keeps it within the rectangle's
   width; DT_SINGLELINE (0x20) makes the text one line. Answers the height of the text. */
int32_t DrawText(HANDLE dc, const char *text, int32_t count, int32_t *rect, uint32_t format)
{
  int32_t length = count < 0 ? (int32_t)strlen(text) : count, limit = (rect[2] - rect[0]) / 6;
  int32_t lines = 0, widest = 0, start = 0, i, end, space;
  while (start < length || lines == 0) {
    end = start; space = -1;
    while (end < length && (text[end] != '\n' || (format & 0x20))) {
      if (text[end] == ' ') space = end;
      if ((format & 0x10) && !(format & 0x20) && end - start >= limit && space > start) { end = space; break; }
      end++;
    }
    i = end - start;
    if (i > 0 && text[end - 1] == '\r') i--;
    if (i > widest) widest = i;
    lines++;
    start = end + 1;
  }
  if (format & 0x400) { rect[2] = rect[0] + 6 * widest; rect[3] = rect[1] + 13 * lines; }
  return 13 * lines;
}

/* Rectangle arithmetic (left, top, right, bottom; right and bottom lie outside). */
typedef struct { int32_t left, top, right, bottom; } RECT;

BOOL SetRect(RECT *r, int32_t left, int32_t top, int32_t right, int32_t bottom)
{
  r->left = left; r->top = top; r->right = right; r->bottom = bottom;
  return 1;
}

BOOL InflateRect(RECT *r, int32_t dx, int32_t dy)
{
  r->left -= dx; r->top -= dy; r->right += dx; r->bottom += dy;
  return 1;
}

BOOL OffsetRect(RECT *r, int32_t dx, int32_t dy)
{
  r->left += dx; r->top += dy; r->right += dx; r->bottom += dy;
  return 1;
}

/* The part both rectangles cover; where they do not overlap, an empty rectangle and 0. A null
   second rectangle (the import unit's IntPtr form) covers nothing. */
BOOL IntersectRect(RECT *dest, const RECT *a, const RECT *b)
{
  RECT r;
  if (b) {
    r.left = a->left > b->left ? a->left : b->left;
    r.top = a->top > b->top ? a->top : b->top;
    r.right = a->right < b->right ? a->right : b->right;
    r.bottom = a->bottom < b->bottom ? a->bottom : b->bottom;
  }
  if (!b || r.left >= r.right || r.top >= r.bottom) { memset(dest, 0, sizeof *dest); return 0; }
  *dest = r;
  return 1;
}

/* The mouse: the pointer rests at 0,0 until it is moved. */
static int32_t cursor_x, cursor_y;
BOOL GetCursorPos(int32_t *point) { point[0] = cursor_x; point[1] = cursor_y; return 1; }
BOOL SetCursorPos(int32_t x, int32_t y) { cursor_x = x; cursor_y = y; return 1; }

/* The system colours, as 0x00BBGGRR. */
uint32_t GetSysColor(int32_t index)
{
  switch (index) {
    case 5: case 14: case 20: return 0xFFFFFF;  /* window, highlight text, button highlight */
    case 13: return 0x6A240A;                    /* highlight */
    case 15: return 0xC0C0C0;                    /* button face */
    case 16: return 0x808080;                    /* button shadow */
    case 17: return 0x808080;                    /* grey text */
    case 24: return 0xE1FFFF;                    /* tooltip background */
    default: return 0x000000;
  }
}

/* The system metrics of the 1024 x 768 screen: thin borders, 17 pixel scroll bars, 32 pixel
   icons (16 small), a mouse, one monitor; what else is asked answers 0. */
int32_t GetSystemMetrics(int32_t index)
{
  switch (index) {
    case 0: case 16: case 78: return 1024;                 /* screen, full screen, virtual width */
    case 1: case 79: return 768;                           /* screen, virtual height */
    case 17: return 768 - 19;                              /* full screen height less the caption */
    case 2: case 3: case 9: case 10: case 20: case 21: return 17;  /* scroll bars, thumbs, arrows */
    case 4: case 15: return 19;                            /* caption, menu bar */
    case 5: case 6: return 1;                              /* border */
    case 7: case 8: return 3;                              /* dialog frame */
    case 32: case 33: return 4;                            /* sizing frame */
    case 11: case 12: case 13: case 14: return 32;         /* icon, cursor */
    case 49: case 50: return 16;                           /* small icon */
    case 36: case 37: case 68: case 69: return 4;          /* double click, drag rectangles */
    case 19: case 80: return 1;                            /* mouse present, monitors */
    default: return 0;
  }
}

int32_t MulDiv(int32_t number, int32_t numerator, int32_t denominator)
{
  int64_t product = (int64_t)number * numerator, half;
  if (denominator == 0) return -1;
  half = (denominator < 0 ? -(int64_t)denominator : denominator) / 2;
  /* rounds half away from zero */
  return (int32_t)(((product < 0) != (denominator < 0) ? product - half : product + half) / denominator);
}

/* System settings: 3 wheel lines, the whole screen as work area; any other setting is not held
   (the call fails). */
BOOL SystemParametersInfo(uint32_t action, uint32_t param, void *value, uint32_t ini)
{
  switch (action) {
    case 0x68: *(int32_t *)value = 3; return 1;
    case 0x30: { int32_t *r = value; r[0] = 0; r[1] = 0; r[2] = 1024; r[3] = 768; return 1; }
    default: return 0;
  }
}

/* The system: Windows version 6.0 (low byte major, next byte minor). No Win32 module is loaded
   here, so GetModuleHandle finds none; LoadLibrary("name.dll") loads the stand-in libname.so
   beside this library (its run path is its own folder), where one is shipped (stubs/DbxAdapter's
   libdbxadapter30.so), and fails for any other; a module's handle is its place in the list of
   loaded ones, and GetProcAddress finds its entry points. */
uint32_t GetVersion(void) { return 6; }
HANDLE GetModuleHandle(const char *name) { return 0; }
static void *modules[16];
static HANDLE module_count;
HANDLE LoadLibrary(const char *name)
{
  char file[256];
  const char *base = strrchr(name, '\\') ? strrchr(name, '\\') + 1 : name;
  size_t length = strlen(base);
  if (length > 4 && strcasecmp(base + length - 4, ".dll") == 0) length -= 4;
  snprintf(file, sizeof file, "lib%.*s.so", (int)length, base);
  void *module = dlopen(file, RTLD_NOW);
  if (!module) return 0;
  /* A library loaded again keeps its handle, as Windows counts its loads. */
  for (HANDLE i = 0; i < module_count; i++) if (modules[i] == module) return i + 1;
  if (module_count == 16) return 0;
  modules[module_count++] = module;
  return module_count;
}
void *GetProcAddress(HANDLE module, const char *name) { return module >= 1 && module <= module_count ? dlsym(modules[module - 1], name) : 0; }

/* Window classes and windows: a registered class keeps its record (its name copied here, no
   menu name); a window is a handle that keeps its class, styles, place, parent and the longs set
   on it (GWL_WNDPROC starts as its class's procedure). No message is sent and nothing is shown:
   CreateWindowEx calls no window procedure, DefWindowProc answers 0. Found by class or title,
   FindWindow still finds none (no other program's window is here). */
#pragma pack(push, 1)
typedef struct {
  uint32_t style;
  void *wndproc;
  int32_t cls_extra, wnd_extra, instance;
  HANDLE icon, cursor, background;
  const char *menu_name, *class_name;
} WNDCLASS;
#pragma pack(pop)

static struct { char name[64]; WNDCLASS record; } classes[64];
static int class_count;
static int find_class(const char *name)
{
  int i;
  for (i = 0; name && i < class_count; i++)
    if (strcasecmp(classes[i].name, name) == 0) return i;
  return -1;
}
BOOL GetClassInfo(int32_t instance, const char *name, WNDCLASS *record)
{
  int i = find_class(name);
  if (i < 0) return 0;
  *record = classes[i].record;
  return 1;
}
uint16_t RegisterClass(const WNDCLASS *record)
{
  if (!record->class_name || find_class(record->class_name) >= 0 || class_count == 64) return 0;
  strncpy(classes[class_count].name, record->class_name, 63);
  classes[class_count].record = *record;
  classes[class_count].record.menu_name = 0;
  classes[class_count].record.class_name = classes[class_count].name;
  return (uint16_t)(0xC000 + class_count++);
}

#define WINDOW_LONGS 8  /* GWL_WNDPROC (-4) ... GWL_USERDATA (-21), by -index % 8 below */
static struct { HANDLE handle, parent; int class_index; uint32_t style, ex_style; int32_t x, y, width, height; intptr_t longs[WINDOW_LONGS]; } windows[1024];
static int window_count;
static int find_window(HANDLE window)
{
  int i;
  for (i = 0; window && i < window_count; i++)
    if (windows[i].handle == window) return i;
  return -1;
}
HANDLE CreateWindowEx(uint32_t ex_style, const char *class_name, const char *title, uint32_t style,
  int32_t x, int32_t y, int32_t width, int32_t height, HANDLE parent, HANDLE menu, int32_t instance, void *param)
{
  int c = find_class(class_name), i;
  if (c < 0 || window_count == 1024) return 0;
  for (i = 0; i < window_count && windows[i].handle; i++)
    ;
  if (i == window_count) window_count++;
  memset(&windows[i], 0, sizeof windows[i]);
  windows[i].handle = new_handle(); windows[i].parent = parent; windows[i].class_index = c;
  windows[i].style = style; windows[i].ex_style = ex_style;
  windows[i].x = x; windows[i].y = y; windows[i].width = width; windows[i].height = height;
  windows[i].longs[4] = (intptr_t)classes[c].record.wndproc;
  return windows[i].handle;
}
BOOL DestroyWindow(HANDLE window)
{
  int i = find_window(window);
  if (i < 0) return 0;
  windows[i].handle = 0;
  return 1;
}
BOOL IsWindow(HANDLE window) { return find_window(window) >= 0; }
/* Enabling a window sets or clears its WS_DISABLED style; the answer is whether it was disabled. */
BOOL EnableWindow(HANDLE window, BOOL enable)
{
  int i = find_window(window);
  BOOL was_disabled;
  if (i < 0) return 0;
  was_disabled = (windows[i].style & 0x08000000) != 0;
  if (enable) windows[i].style &= ~0x08000000u; else windows[i].style |= 0x08000000u;
  return was_disabled;
}
BOOL IsWindowEnabled(HANDLE window) { int i = find_window(window); return i >= 0 && !(windows[i].style & 0x08000000); }
static intptr_t *window_long(HANDLE window, int32_t index)
{
  int i = find_window(window);
  if (i < 0) return 0;
  switch (index) {
    case -16: return (intptr_t *)&windows[i].style;      /* GWL_STYLE */
    case -20: return (intptr_t *)&windows[i].ex_style;   /* GWL_EXSTYLE */
    case -8: return (intptr_t *)&windows[i].parent;      /* GWL_HWNDPARENT */
    default: return index < 0 && -index < 24 ? &windows[i].longs[-index % WINDOW_LONGS] : 0;
  }
}
int32_t GetWindowLong(HANDLE window, int32_t index)
{
  intptr_t *value = window_long(window, index);
  if (!value) return 0;
  return index == -16 || index == -20 || index == -8 ? *(int32_t *)value : (int32_t)*value;
}
int32_t SetWindowLong(HANDLE window, int32_t index, intptr_t value)
{
  intptr_t *place = window_long(window, index), previous;
  if (!place) return 0;
  if (index == -16 || index == -20 || index == -8) { previous = *(int32_t *)place; *(int32_t *)place = (int32_t)value; }
  else { previous = *place; *place = value; }
  return (int32_t)previous;
}
/* Moving and sizing windows together: each deferred place is kept at once (SWP_NOSIZE 1 and
   SWP_NOMOVE 2 keep the size or the place); z-order and showing are not kept. */
int32_t BeginDeferWindowPos(int32_t count) { return (int32_t)new_handle(); }
int32_t DeferWindowPos(int32_t info, HANDLE window, HANDLE after, int32_t x, int32_t y, int32_t width, int32_t height, uint32_t flags)
{
  int i = find_window(window);
  if (i < 0) return 0;
  if (!(flags & 2)) { windows[i].x = x; windows[i].y = y; }
  if (!(flags & 1)) { windows[i].width = width; windows[i].height = height; }
  return info;
}
BOOL EndDeferWindowPos(int32_t info) { return 1; }
BOOL SetWindowPos(HANDLE window, HANDLE after, int32_t x, int32_t y, int32_t width, int32_t height, uint32_t flags)
{
  return DeferWindowPos(1, window, after, x, y, width, height, flags) != 0;
}
/* A window's rectangle is its kept place (on its parent: no screen offsets are added); its client
   rectangle is its size, as no frame is drawn. */
BOOL GetWindowRect(HANDLE window, RECT *rect)
{
  int i = find_window(window);
  if (i < 0) return 0;
  rect->left = windows[i].x; rect->top = windows[i].y;
  rect->right = windows[i].x + windows[i].width; rect->bottom = windows[i].y + windows[i].height;
  return 1;
}
BOOL GetClientRect(HANDLE window, RECT *rect)
{
  int i = find_window(window);
  if (i < 0) return 0;
  rect->left = rect->top = 0; rect->right = windows[i].width; rect->bottom = windows[i].height;
  return 1;
}
/* Showing keeps WS_VISIBLE (SW_HIDE 0 clears it) and answers whether the window was visible;
   painting: nothing is drawn, so nothing is left to update. */
BOOL ShowWindow(HANDLE window, int32_t command)
{
  int i = find_window(window);
  BOOL was;
  if (i < 0) return 0;
  was = (windows[i].style & 0x10000000) != 0;
  if (command == 0) windows[i].style &= ~0x10000000u; else windows[i].style |= 0x10000000u;
  return was;
}
BOOL InvalidateRect(HANDLE window, const RECT *rect, BOOL erase) { return !window || find_window(window) >= 0; }
BOOL UpdateWindow(HANDLE window) { return find_window(window) >= 0; }

/* A window's properties, by atom (the import unit passes atoms, not names). */
static struct { HANDLE window; int32_t atom, data; } props[256];
static int prop_count;
BOOL SetProp(HANDLE window, int32_t atom, int32_t data)
{
  int i;
  if (find_window(window) < 0) return 0;
  for (i = 0; i < prop_count && !(props[i].window == window && props[i].atom == atom); i++)
    ;
  if (i == prop_count) { if (prop_count == 256) return 0; prop_count++; }
  props[i].window = window; props[i].atom = atom; props[i].data = data;
  return 1;
}
int32_t RemoveProp(HANDLE window, int32_t atom)
{
  int i;
  int32_t data;
  for (i = 0; i < prop_count; i++)
    if (props[i].window == window && props[i].atom == atom) {
      data = props[i].data;
      props[i] = props[--prop_count];
      return data;
    }
  return 0;
}
int32_t DefWindowProc(HANDLE window, uint32_t message, int32_t wparam, int32_t lparam) { return 0; }
/* A window's scroll bars (SB_HORZ, SB_VERT, SB_CTL) are records too: range, page and position,
   set and read by the mask's SIF_RANGE 1, SIF_PAGE 2, SIF_POS 4 (nothing is drawn). */
typedef struct { uint32_t size, mask; int32_t min, max; uint32_t page; int32_t pos, track_pos; } SCROLLINFO;
static struct { HANDLE window; SCROLLINFO bars[3]; } scrolls[256];
static int scroll_count;
static SCROLLINFO *scroll_bar(HANDLE window, int32_t bar)
{
  int i;
  if (!IsWindow(window) || bar < 0 || bar > 2) return 0;
  for (i = 0; i < scroll_count && scrolls[i].window != window; i++)
    ;
  if (i == scroll_count) {
    if (scroll_count == 256) return 0;
    memset(&scrolls[scroll_count], 0, sizeof scrolls[0]);
    scrolls[scroll_count++].window = window;
  }
  return &scrolls[i].bars[bar];
}
int32_t SetScrollInfo(HANDLE window, int32_t bar, const SCROLLINFO *info, BOOL redraw)
{
  SCROLLINFO *kept = scroll_bar(window, bar);
  if (!kept) return 0;
  if (info->mask & 1) { kept->min = info->min; kept->max = info->max; }
  if (info->mask & 2) kept->page = info->page;
  if (info->mask & 4) kept->pos = info->pos;
  return kept->pos;
}
BOOL GetScrollInfo(HANDLE window, int32_t bar, SCROLLINFO *info)
{
  SCROLLINFO *kept = scroll_bar(window, bar);
  if (!kept) return 0;
  if (info->mask & 1) { info->min = kept->min; info->max = kept->max; }
  if (info->mask & 2) info->page = kept->page;
  if (info->mask & 4) info->pos = kept->pos;
  if (info->mask & 16) info->track_pos = kept->pos;  /* SIF_TRACKPOS: no drag here */
  return 1;
}
int32_t GetScrollPos(HANDLE window, int32_t bar) { SCROLLINFO *kept = scroll_bar(window, bar); return kept ? kept->pos : 0; }
int32_t SetScrollPos(HANDLE window, int32_t bar, int32_t pos, BOOL redraw)
{
  SCROLLINFO *kept = scroll_bar(window, bar);
  int32_t previous;
  if (!kept) return 0;
  previous = kept->pos;
  kept->pos = pos;
  return previous;
}
/* No timer is set here (SetTimer, the message queue's, stays unmapped): KillTimer finds none. */
BOOL KillTimer(HANDLE window, uint32_t id) { return 0; }
HANDLE FindWindow(const char *class_name, const char *title) { return 0; }

/* A window's parent (SetParent, which the modeling feature's IDE service calls on windows that
   Mono's own window system made): remembered for each window, the previous one answered; the
   windows themselves are not moved, since this device draws none. */
static struct { intptr_t child, parent; } parents[256];
static int parent_count;
intptr_t SetParent(intptr_t child, intptr_t parent)
{
  int i;
  intptr_t previous;
  for (i = 0; i < parent_count && parents[i].child != child; i++)
    ;
  if (i == parent_count) {
    if (parent_count == 256)
      return 0;
    parents[parent_count].child = child;
    parents[parent_count++].parent = 0;
  }
  previous = parents[i].parent;
  parents[i].parent = parent;
  return previous;
}

/* Registered window messages: one number per name, from 0xC000 up. */
static char messages[256][64];
static int message_count;
uint32_t RegisterWindowMessage(const char *name)
{
  int i;
  for (i = 0; i < message_count; i++)
    if (strcmp(messages[i], name) == 0) return 0xC000 + i;
  if (message_count == 256) return 0;
  strncpy(messages[message_count], name, 63);
  return 0xC000 + message_count++;
}

/* Registered clipboard formats share that table of names (a format and a message of one name
   have one number). */
uint32_t RegisterClipboardFormat(const char *name) { return RegisterWindowMessage(name); }

/* The keyboard: a US layout, virtual keys to scan codes and scan codes to key names. */
static const struct { uint8_t vk, scan; const char *name; } keys[] = {
  {0x08, 0x0E, "Backspace"}, {0x09, 0x0F, "Tab"}, {0x0D, 0x1C, "Enter"}, {0x10, 0x2A, "Shift"},
  {0x11, 0x1D, "Ctrl"}, {0x12, 0x38, "Alt"}, {0x14, 0x3A, "Caps Lock"}, {0x1B, 0x01, "Esc"},
  {0x20, 0x39, "Space"}, {0x6A, 0x37, "Num *"}, {0x6B, 0x4E, "Num +"}, {0x6D, 0x4A, "Num -"},
  {0x6E, 0x53, "Num Del"}, {0x90, 0x45, "Num Lock"}, {0x91, 0x46, "Scroll Lock"},
  {0xBA, 0x27, ";"}, {0xBB, 0x0D, "="}, {0xBC, 0x33, ","}, {0xBD, 0x0C, "-"}, {0xBE, 0x34, "."},
  {0xBF, 0x35, "/"}, {0xC0, 0x29, "`"}, {0xDB, 0x1A, "["}, {0xDC, 0x2B, "\\"}, {0xDD, 0x1B, "]"},
  {0xDE, 0x28, "'"},
};
static const char letters[] = "QWERTYUIOP\0\0\0\0ASDFGHJKL\0\0\0\0\0ZXCVBNM"; /* scan 0x10 on */
#define KEY_COUNT (sizeof keys / sizeof keys[0])

uint32_t MapVirtualKey(uint32_t code, uint32_t type)
{
  unsigned i;
  if (type != 0) return 0;
  if (code >= '1' && code <= '9') return 0x02 + code - '1';
  if (code == '0') return 0x0B;
  if (code >= 0x70 && code <= 0x79) return 0x3B + code - 0x70;  /* F1 to F10 */
  for (i = 0; i < sizeof letters - 1; i++)
    if (letters[i] && letters[i] == (char)code) return 0x10 + i;
  for (i = 0; i < KEY_COUNT; i++)
    if (keys[i].vk == code) return keys[i].scan;
  return 0;
}

int32_t GetKeyNameText(int32_t param, char *text, int32_t size)
{
  unsigned scan = (param >> 16) & 0xFF, i;
  char name[16] = "";
  if (size <= 0) return 0;
  if (scan >= 0x02 && scan <= 0x0B) name[0] = scan == 0x0B ? '0' : (char)('1' + scan - 0x02);
  else if (scan >= 0x3B && scan <= 0x44) { name[0] = 'F'; name[1] = (char)('1' + scan - 0x3B); if (scan == 0x44) strcpy(name, "F10"); }
  else if (scan >= 0x10 && scan - 0x10 < sizeof letters - 1 && letters[scan - 0x10]) name[0] = letters[scan - 0x10];
  else for (i = 0; i < KEY_COUNT; i++) if (keys[i].scan == scan) { strcpy(name, keys[i].name); break; }
  strncpy(text, name, size - 1);
  text[size - 1] = 0;
  return (int32_t)strlen(text);
}

/* Critical sections: the record's first field (DebugInfo) holds a recursive mutex, which one
   thread may enter again and must leave as often. */
void InitializeCriticalSection(pthread_mutex_t **section)
{
  pthread_mutexattr_t attr;
  *section = malloc(sizeof(pthread_mutex_t));
  pthread_mutexattr_init(&attr);
  pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
  pthread_mutex_init(*section, &attr);
  pthread_mutexattr_destroy(&attr);
}
void EnterCriticalSection(pthread_mutex_t **section) { pthread_mutex_lock(*section); }
void LeaveCriticalSection(pthread_mutex_t **section) { pthread_mutex_unlock(*section); }
BOOL TryEnterCriticalSection(pthread_mutex_t **section) { return pthread_mutex_trylock(*section) == 0; }
void DeleteCriticalSection(pthread_mutex_t **section)
{
  pthread_mutex_destroy(*section);
  free(*section);
  *section = 0;
}

/* Threads: a thread's id is the kernel's id of the thread. */
uint32_t GetCurrentThreadId(void) { return (uint32_t)syscall(SYS_gettid); }
