object FieldEditForm: TFieldEditForm
  Left = 0
  Top = 0
  Width = 420
  Height = 320
  object SrcLabel: TLabel
    Left = 8
    Top = 8
    Caption = 'Available'
  end
  object DstLabel: TLabel
    Left = 216
    Top = 8
    Caption = 'Included'
  end
  object SrcList: TListBox
    Left = 8
    Top = 24
    Width = 160
    Height = 200
    MultiSelect = True
    OnDblClick = SrcListDblClick
  end
  object DstList: TListBox
    Left = 216
    Top = 24
    Width = 160
    Height = 200
    MultiSelect = True
    OnDblClick = ExcludeBtnClick
  end
  object IncludeBtn: TBitBtn
    Left = 176
    Top = 32
    Width = 32
    Height = 25
    Caption = '>'
    OnClick = IncludeBtnClick
  end
  object IncAllBtn: TBitBtn
    Left = 176
    Top = 64
    Width = 32
    Height = 25
    Caption = '>>'
    OnClick = IncAllBtnClick
  end
  object ExcludeBtn: TBitBtn
    Left = 176
    Top = 96
    Width = 32
    Height = 25
    Caption = '<'
    OnClick = ExcludeBtnClick
  end
  object ExAllBtn: TBitBtn
    Left = 176
    Top = 128
    Width = 32
    Height = 25
    Caption = '<<'
    OnClick = ExcAllBtnClick
  end
  object UpButton: TBitBtn
    Left = 384
    Top = 32
    Width = 25
    Height = 25
    Caption = 'Up'
    OnClick = UpButtonClick
  end
  object DownButton: TBitBtn
    Left = 384
    Top = 64
    Width = 25
    Height = 25
    Caption = 'Down'
    OnClick = DownButtonClick
  end
  object OKBtn: TButton
    Left = 168
    Top = 240
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = mrOk
  end
  object CancelBtn: TButton
    Left = 248
    Top = 240
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = mrCancel
  end
  object HelpBtn: TButton
    Left = 328
    Top = 240
    Width = 75
    Height = 25
    Caption = 'Help'
    OnClick = HelpBtnClick
  end
end
