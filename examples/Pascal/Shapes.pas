unit Shapes;

interface

type
  TShape = class
  private
    FName: string;
    FParent: TShape;
  public
    constructor Create(AParent: TShape);
    function Area: Double; virtual;
    property Name: string read FName;
  end;

implementation

constructor TShape.Create(AParent: TShape);
begin
  FParent := AParent;
end;

function TShape.Area: Double;
begin
  Result := 0;
end;

end.
