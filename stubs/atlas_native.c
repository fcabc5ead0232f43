/*
 * Stand-in for the native geometry kernel (the atlas library) and the C++ runtime's new/delete,
 * which the managed wrappers call through Module1. It holds each geometry in native memory in the
 * layout the managed code reads directly and computes what the callers ask from their input.
 * Coordinates are GDI+ ones (y grows downward); angles are radians.
 */
#include <math.h>
#include <stddef.h>
#include <stdlib.h>

enum Kind { KIND_LINE = 1, KIND_ARC, KIND_CIRCLE, KIND_RECT, KIND_POLYGON, KIND_PATH, KIND_SHAPE };

/* Every geometry starts with this 80-byte header; the managed code reads the box and the id. */
typedef struct {
    int kind;
    int reserved;
    double top, bottom, left, right;
    char own[32];
    int GeomID;
    int padding;
} Geometry;

typedef struct {
    int reserved;
    int padding;
    double x, y;
} Point;

typedef struct {
    Geometry h;
    char own[8];
    unsigned char fullyCommonLined; /* offset 88 */
    Point start, end;
} Line;

typedef struct {
    Geometry h;
    Point centre;
    double radius;
    unsigned char clockwise;
} Circle;

typedef struct {
    Geometry h;
    Point centre;
    double radius, start, sweep;
} Arc;

typedef struct {
    Geometry h;
    Point min, max;
} Rect;

/* Polygon, path and shape (a group is a shape): members in order, not owned. */
typedef struct {
    Geometry h;
    int count, capacity;
    Geometry **members;
    unsigned char split;
} Composite;

_Static_assert(sizeof(Geometry) == 80 && offsetof(Geometry, GeomID) == 72, "geometry header");
_Static_assert(sizeof(Point) == 24 && offsetof(Point, x) == 8, "point");
_Static_assert(offsetof(Line, fullyCommonLined) == 88 && sizeof(Line) <= 184, "line");
_Static_assert(sizeof(Circle) <= 176 && sizeof(Arc) <= 128 && sizeof(Rect) <= 128, "leaf sizes");
_Static_assert(sizeof(Composite) <= 128, "composite size");

void *new(unsigned int size) { return calloc(1, size); }
void delete(void *block) { free(block); }

static Point point(double x, double y) { Point p = { 0, 0, x, y }; return p; }

Point *PointConstruct(Point *p, double x, double y) { *p = point(x, y); return p; }

void GeometryDestruct(Geometry *g)
{
    if (g->kind >= KIND_POLYGON) {
        free(((Composite *)g)->members);
        ((Composite *)g)->members = NULL;
        ((Composite *)g)->count = ((Composite *)g)->capacity = 0;
    }
}

static void extend(Geometry *g, double x, double y)
{
    if (x < g->left) g->left = x;
    if (x > g->right) g->right = x;
    if (y < g->top) g->top = y;
    if (y > g->bottom) g->bottom = y;
}

static double arc_x(const Arc *a, double angle) { return a->centre.x + a->radius * cos(angle); }
static double arc_y(const Arc *a, double angle) { return a->centre.y + a->radius * sin(angle); }

/* Fills the header's box (top, bottom, left, right); composites take their members' boxes. The
 * callers read the header, so no separate rectangle is made. */
void *GeometryGetBounds(Geometry *g)
{
    g->top = g->left = INFINITY;
    g->bottom = g->right = -INFINITY;
    switch (g->kind) {
    case KIND_LINE:
        extend(g, ((Line *)g)->start.x, ((Line *)g)->start.y);
        extend(g, ((Line *)g)->end.x, ((Line *)g)->end.y);
        break;
    case KIND_CIRCLE: {
        Circle *c = (Circle *)g;
        extend(g, c->centre.x - c->radius, c->centre.y - c->radius);
        extend(g, c->centre.x + c->radius, c->centre.y + c->radius);
        break;
    }
    case KIND_ARC: {
        Arc *a = (Arc *)g;
        double from = a->sweep < 0 ? a->start + a->sweep : a->start, to = from + fabs(a->sweep);
        extend(g, arc_x(a, from), arc_y(a, from));
        extend(g, arc_x(a, to), arc_y(a, to));
        /* each quarter turn the arc passes is an extreme of its box */
        for (double q = ceil(from / M_PI_2) * M_PI_2; q < to; q += M_PI_2)
            extend(g, arc_x(a, q), arc_y(a, q));
        break;
    }
    case KIND_RECT:
        extend(g, ((Rect *)g)->min.x, ((Rect *)g)->min.y);
        extend(g, ((Rect *)g)->max.x, ((Rect *)g)->max.y);
        break;
    default: {
        Composite *c = (Composite *)g;
        for (int i = 0; i < c->count; i++) {
            GeometryGetBounds(c->members[i]);
            extend(g, c->members[i]->left, c->members[i]->top);
            extend(g, c->members[i]->right, c->members[i]->bottom);
        }
    }
    }
    return NULL;
}

Line *LineConstruct(Line *l, double startX, double startY, double endX, double endY)
{
    l->h.kind = KIND_LINE;
    l->start = point(startX, startY);
    l->end = point(endX, endY);
    return l;
}
Line *LineConstructDefault(Line *l) { return LineConstruct(l, 0, 0, 0, 0); }
Point *LineGetStartPoint(Line *l, Point *out) { *out = l->start; return out; }
Point *LineGetEndPoint(Line *l, Point *out) { *out = l->end; return out; }
void LineSetStartPoint(Line *l, Point *p) { l->start = *p; }
void LineSetEndPoint(Line *l, Point *p) { l->end = *p; }
double LineGetAngle(Line *l) { return atan2(l->end.y - l->start.y, l->end.x - l->start.x); }

/* Turns the line about its start point, keeping its length. */
void LineSetAngle(Line *l, double angle)
{
    double length = hypot(l->end.x - l->start.x, l->end.y - l->start.y);
    l->end = point(l->start.x + length * cos(angle), l->start.y + length * sin(angle));
}

/* Moves both ends the distance along the line's own direction. */
void LineOffsetAlongOwnInfinite(Line *l, double distance)
{
    double angle = LineGetAngle(l), dx = distance * cos(angle), dy = distance * sin(angle);
    l->start = point(l->start.x + dx, l->start.y + dy);
    l->end = point(l->end.x + dx, l->end.y + dy);
}

Circle *CircleConstruct(Circle *c, double centreX, double centreY, double radius)
{
    c->h.kind = KIND_CIRCLE;
    c->centre = point(centreX, centreY);
    c->radius = radius;
    return c;
}
Circle *CircleConstructDefault(Circle *c) { return CircleConstruct(c, 0, 0, 0); }
double CircleGetRadius(Circle *c) { return c->radius; }
Point *CircleGetCenter(Circle *c) { return &c->centre; }
void CircleSetCenter(Circle *c, double x, double y) { c->centre = point(x, y); }
void CircleSetRadius(Circle *c, double radius) { c->radius = radius; }
unsigned char CircleIsClockwise(Circle *c) { return c->clockwise; }

Arc *ArcConstruct(Arc *a, double centreX, double centreY, double radius, double startAngle, double sweepAngle)
{
    a->h.kind = KIND_ARC;
    a->centre = point(centreX, centreY);
    a->radius = radius;
    a->start = startAngle;
    a->sweep = sweepAngle;
    return a;
}
Point *ArcGetCenter(Arc *a) { return &a->centre; }
double ArcGetRadius(Arc *a) { return a->radius; }
double ArcGetStartAngle(Arc *a) { return a->start; }
double ArcGetSweepAngle(Arc *a) { return a->sweep; }

Rect *RectConstruct(Rect *r) { r->h.kind = KIND_RECT; return r; }
Point *RectGetMinPoint(Rect *r) { return &r->min; }
Point *RectGetMaxPoint(Rect *r) { return &r->max; }

/* Moves the rectangle's top-left corner, keeping its size. */
void RectSetOrigin(Rect *r, Point *origin)
{
    r->max = point(origin->x + r->max.x - r->min.x, origin->y + r->max.y - r->min.y);
    r->min = point(origin->x, origin->y);
}
void RectSetSize(Rect *r, double width, double height) { r->max = point(r->min.x + width, r->min.y + height); }

static Composite *composite(Composite *c, int kind) { c->h.kind = kind; return c; }
Composite *PolygonConstruct(Composite *c) { return composite(c, KIND_POLYGON); }
Composite *PathConstruct(Composite *c) { return composite(c, KIND_PATH); }
Composite *ShapeConstruct(Composite *c) { return composite(c, KIND_SHAPE); }

static void add(Composite *c, Geometry *member)
{
    if (c->count == c->capacity) {
        c->capacity = c->capacity ? 2 * c->capacity : 4;
        c->members = realloc(c->members, c->capacity * sizeof *c->members);
    }
    c->members[c->count++] = member;
}
void PolygonAdd(Composite *c, Geometry *member) { add(c, member); }
void PathAdd(Composite *c, Geometry *member) { add(c, member); }
void ShapeAdd(Composite *c, Geometry *member) { add(c, member); }
int PolygonGetCount(Composite *c) { return c->count; }
Geometry *PolygonGetMember(Composite *c, int index) { return c->members[index]; }
unsigned char GroupGetFlag(Composite *c) { return c->split; }
void GroupSetFlag(Composite *c, unsigned char split) { c->split = split; }

/* A new polygon of the rectangle's four edges, clockwise on screen from the top-left corner. The
 * edges are new lines; whoever wraps them owns them. */
Composite *RectToPolygon(Rect *r)
{
    double x[] = { r->min.x, r->max.x, r->max.x, r->min.x }, y[] = { r->min.y, r->min.y, r->max.y, r->max.y };
    Composite *polygon = PolygonConstruct(new(sizeof(Composite)));
    for (int i = 0; i < 4; i++)
        add(polygon, &LineConstruct(new(sizeof(Line)), x[i], y[i], x[(i + 1) % 4], y[(i + 1) % 4])->h);
    return polygon;
}
