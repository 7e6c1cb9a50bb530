object SQLEditForm: TSQLEditForm
  Left = 0
  Top = 0
  Width = 560
  Height = 400
  OnDestroy = FormDestroy
  OnShow = FormShow
  object TopPanel: TPanel
    Left = 0
    Top = 0
    Width = 552
    Height = 326
    object MetaInfoPanel: TPanel
      Left = 0
      Top = 0
      Width = 200
      Height = 326
      object TableListPanel: TPanel
        Left = 0
        Top = 0
        Width = 200
        Height = 160
        object TableListLabel: TLabel
          Left = 8
          Top = 8
          Caption = 'Tables'
        end
        object TableList: TListBox
          Left = 8
          Top = 24
          Width = 184
          Height = 100
          OnClick = TableListClick
        end
        object AddTableButton: TButton
          Left = 8
          Top = 130
          Width = 184
          Height = 25
          Caption = 'Add Table to SQL'
          OnClick = AddTableButtonClick
        end
      end
      object TableFieldsSplitter: TSplitter
        Left = 0
        Top = 160
        Width = 200
        Height = 3
        OnCanResize = TableFieldsSplitterCanResize
      end
      object FieldsPanel: TPanel
        Left = 0
        Top = 163
        Width = 200
        Height = 163
        object FieldListLabel: TLabel
          Left = 8
          Top = 8
          Caption = 'Fields'
        end
        object FieldList: TListBox
          Left = 8
          Top = 24
          Width = 184
          Height = 100
          MultiSelect = True
        end
        object AddFieldButton: TButton
          Left = 8
          Top = 130
          Width = 184
          Height = 25
          Caption = 'Add Field to SQL'
          OnClick = AddFieldButtonClick
        end
      end
    end
    object MetaInfoSQLSplitter: TSplitter
      Left = 200
      Top = 0
      Width = 3
      Height = 326
      OnCanResize = MetaInfoSQLSplitterCanResize
      OnMoved = MetaInfoSQLSplitterMoved
    end
    object SQLLabel: TLabel
      Left = 211
      Top = 8
      Caption = 'SQL'
    end
    object Image1: TImage
      Left = 211
      Top = 24
      Width = 8
      Height = 8
    end
    object SQLMemo: TMemo
      Left = 211
      Top = 24
      Width = 333
      Height = 294
      OnEnter = SQLMemoEnter
      OnExit = SQLMemoExit
    end
  end
  object ButtonPanel: TPanel
    Left = 0
    Top = 326
    Width = 552
    Height = 40
    object OkButton: TButton
      Left = 304
      Top = 8
      Width = 75
      Height = 25
      Caption = 'OK'
      ModalResult = mrOk
    end
    object CancelButton: TButton
      Left = 384
      Top = 8
      Width = 75
      Height = 25
      Caption = 'Cancel'
      ModalResult = mrCancel
    end
    object HelpButton: TButton
      Left = 464
      Top = 8
      Width = 75
      Height = 25
      Caption = 'Help'
      OnClick = HelpButtonClick
    end
  end
end
