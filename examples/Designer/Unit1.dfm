object Form1: TForm1
  Caption = 'Form1'
  object Button1: TButton
    Caption = 'OK'
    OnClick = Button1Click
  end
end
