/* Stand-in for the game-inject library (GameInject.dll beside SyvolioPC.exe, loaded by
 * InjectGameMgr): the native piece that draws the client's bullet screen inside a full-screen game.
 * Nothing is injected here: a context keeps the windows and render technique it was made for,
 * Start/Stop switch it, UpdateImage keeps a copy of the last frame (32-bit pixels), and the IME
 * calls keep their state. Built on Windows (x64) as a plain DLL, e.g. `cl /LD GameInject.c`;
 * the .NET build does not build it. */
#include <stdlib.h>
#include <string.h>

#ifdef _WIN32
#define INJECT_API __declspec(dllexport)
#else
#define INJECT_API
#endif

typedef struct InjectContext
{
    int srcWnd;
    int dstUIWnd;
    int dstRenderWnd;
    int tech;
    int running;
    int width;
    int height;
    unsigned char *frame;
    int imeEnabled;
    int imeX;
    int imeY;
} InjectContext;

/* A context for drawing srcWnd into the game's windows; NULL without a source or a game window. */
INJECT_API void *Init(int srcWnd, int dstUIWnd, int dstRenderWnd, int tech)
{
    InjectContext *ctx;
    if (srcWnd == 0 || (dstUIWnd == 0 && dstRenderWnd == 0))
    {
        return NULL;
    }
    ctx = (InjectContext *)calloc(1, sizeof(InjectContext));
    if (ctx != NULL)
    {
        ctx->srcWnd = srcWnd;
        ctx->dstUIWnd = dstUIWnd;
        ctx->dstRenderWnd = dstRenderWnd;
        ctx->tech = tech;
    }
    return ctx;
}

INJECT_API int Start(void *context)
{
    InjectContext *ctx = (InjectContext *)context;
    if (ctx == NULL)
    {
        return 0;
    }
    ctx->running = 1;
    return 1;
}

INJECT_API void Stop(void *context)
{
    InjectContext *ctx = (InjectContext *)context;
    if (ctx != NULL)
    {
        ctx->running = 0;
    }
}

INJECT_API void UpdateImage(void *context, int width, int height, void *buffer)
{
    InjectContext *ctx = (InjectContext *)context;
    size_t size;
    if (ctx == NULL || !ctx->running || width <= 0 || height <= 0 || buffer == NULL)
    {
        return;
    }
    size = (size_t)width * (size_t)height * 4;
    if (width != ctx->width || height != ctx->height)
    {
        unsigned char *frame = (unsigned char *)realloc(ctx->frame, size);
        if (frame == NULL)
        {
            return;
        }
        ctx->frame = frame;
        ctx->width = width;
        ctx->height = height;
    }
    memcpy(ctx->frame, buffer, size);
}

INJECT_API int EnableIME(void *context, int enable)
{
    InjectContext *ctx = (InjectContext *)context;
    if (ctx == NULL || !ctx->running)
    {
        return 0;
    }
    ctx->imeEnabled = enable != 0;
    return 1;
}

INJECT_API int RelocateIME(void *context, int x, int y)
{
    InjectContext *ctx = (InjectContext *)context;
    if (ctx == NULL || !ctx->running || !ctx->imeEnabled)
    {
        return 0;
    }
    ctx->imeX = x;
    ctx->imeY = y;
    return 1;
}
