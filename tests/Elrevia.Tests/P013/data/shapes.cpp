#include "shapes.h"
// the area of a shape
double shapes::Shape::area() const { return 0; }
int counter = 0;
#define DECLARE(T, n) T n;
DECLARE(long, total)
