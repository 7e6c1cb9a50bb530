unit Shapes;

interface

type
  TShape = class
  public
    function Area(Scale: Integer): Integer;
  end;

implementation

function TShape.Area(Scale: Integer): Integer;
begin
  Result := Scale * Scale;
end;

end.
