unit Shapes;

interface

type
  TShape = class
  private
    FName: string;
  public
    constructor Create(const AName: string);
    function Area: Double; virtual;
    property Name: string read FName;
  end;

implementation

constructor TShape.Create(const AName: string);
begin
  FName := AName;
end;

function TShape.Area: Double;
begin
  Result := 0;
end;

end.
