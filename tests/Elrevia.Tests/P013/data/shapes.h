#ifndef SHAPES_H
#define SHAPES_H
#define USE_EXTRA 1
namespace shapes {
class Shape {
public:
    virtual double area() const;
    int id;
};
#if USE_EXTRA
struct Extra { int n; };
#else
struct Missing { int n; };
#endif
}
#endif
