program Main;

uses Shapes;

var
  Shape: TShape;
begin
  Shape := TShape.Create;
  WriteLn(Shape.Area(2));
end.
