unit Circles;

interface

uses Shapes;

type
  TCircle = class(TShape)
  private
    FRadius: Double;
  public
    function Area: Double; override;
  end;

implementation

function TCircle.Area: Double;
begin
  Result := 3.14 * FRadius * FRadius;
end;

end.
