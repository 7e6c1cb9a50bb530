program Hello;

{$APPTYPE CONSOLE}

begin
  Writeln('Hello');
end.
