/*
 * Stands in for CreateRoundRectRgn of Gdi32.dll. Mono maps gdi32 to libgdiplus, which lacks it.
 * The region is built with libgdiplus's flat API; libgdiplus takes a GpRegion* as HRGN (Mono's
 * Region.FromHrgn clones it through GdipCreateRegionHrgn). Mapped by the dllmap in
 * CustomExplorer.exe.config of the non-Windows build.
 */

/* The few libgdiplus prototypes needed (its headers are usually not installed). */
typedef int GpStatus;
typedef void GpPath;
typedef void GpRegion;

GpStatus GdipCreatePath(int fillMode, GpPath **path);
GpStatus GdipAddPathArc(GpPath *path, float x, float y, float width, float height,
                        float startAngle, float sweepAngle);
GpStatus GdipAddPathRectangle(GpPath *path, float x, float y, float width, float height);
GpStatus GdipClosePathFigure(GpPath *path);
GpStatus GdipCreateRegionPath(GpPath *path, GpRegion **region);
GpStatus GdipDeletePath(GpPath *path);

/* The rectangle (x1, y1)-(x2, y2) with corners rounded by ellipses w wide and h high. */
void *CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h)
{
    GpPath *path = 0;
    GpRegion *region = 0;

    GdipCreatePath(0, &path);
    if (w == 0 || h == 0)
    {
        GdipAddPathRectangle(path, x1, y1, x2 - x1, y2 - y1);
    }
    else
    {
        GdipAddPathArc(path, x1, y1, w, h, 180, 90);
        GdipAddPathArc(path, x2 - w, y1, w, h, 270, 90);
        GdipAddPathArc(path, x2 - w, y2 - h, w, h, 0, 90);
        GdipAddPathArc(path, x1, y2 - h, w, h, 90, 90);
    }
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}
