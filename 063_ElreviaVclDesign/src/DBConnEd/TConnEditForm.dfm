object ConnEditForm: TConnEditForm
  Left = 0
  Top = 0
  Width = 600
  Height = 400
  OnActivate = FormActivate
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 592
    Height = 26
    object ToolButton1: TToolButton
      Action = AddConnection
    end
    object ToolButton2: TToolButton
      Action = DeleteConnection
    end
    object ToolButton3: TToolButton
      Action = RenameConnection
    end
    object ToolButton4: TToolButton
      Action = TestConnection
    end
    object ToolButton5: TToolButton
      Action = EditDrivers
    end
    object ToolButton6: TToolButton
      Action = EditCut
    end
    object ToolButton7: TToolButton
      Action = EditCopy
    end
    object ToolButton8: TToolButton
      Action = EditPaste
    end
    object ToolButton9: TToolButton
      Action = EditDelete
    end
  end
  object LeftPanel: TPanel
    Left = 0
    Top = 26
    Width = 200
    Height = 300
    object DriverLabel: TLabel
      Left = 8
      Top = 8
      Caption = 'Driver'
    end
    object ConnectionsLabel: TLabel
      Left = 8
      Top = 56
      Caption = 'Connections'
    end
    object Driver: TComboBox
      Left = 8
      Top = 24
      Width = 184
      Height = 21
      OnChange = DriverChange
    end
    object ConnectionList: TListBox
      Left = 8
      Top = 72
      Width = 184
      Height = 220
      PopupMenu = ConnectionPopup
      OnClick = ConnectionListClick
    end
  end
  object SettingsSplitter: TSplitter
    Left = 200
    Top = 26
    Width = 3
    Height = 300
  end
  object SettingsPanel: TPanel
    Left = 203
    Top = 26
    Width = 389
    Height = 300
    object SettingsLabel: TLabel
      Left = 8
      Top = 8
      Caption = 'Connection Settings'
    end
    object ConnectionValues: TValueListEditor
      Left = 8
      Top = 24
      Width = 373
      Height = 268
      OnGetPickList = ConnectionValuesGetLookup
      OnStringsChange = ParamsChanged
    end
  end
  object ButtonPanel: TPanel
    Left = 0
    Top = 326
    Width = 592
    Height = 40
    object OKBtn: TButton
      Left = 344
      Top = 8
      Width = 75
      Height = 25
      Caption = 'OK'
      ModalResult = mrOk
      OnClick = OKBtnClick
    end
    object CancelBtn: TButton
      Left = 424
      Top = 8
      Width = 75
      Height = 25
      Caption = 'Cancel'
      ModalResult = mrCancel
    end
    object HelpBtn: TButton
      Left = 504
      Top = 8
      Width = 75
      Height = 25
      Caption = 'Help'
      OnClick = HelpBtnClick
    end
  end
  object Actions: TActionList
    Images = ImageList1
    object AddConnection: TAction
      Caption = 'Add Connection'
      OnExecute = AddConnectionExecute
    end
    object DeleteConnection: TAction
      Caption = 'Delete Connection'
      OnExecute = DeleteConnectionExecute
      OnUpdate = ActionsUpdate
    end
    object RenameConnection: TAction
      Caption = 'Rename Connection'
      OnExecute = RenameConnectionExecute
      OnUpdate = ActionsUpdate
    end
    object TestConnection: TAction
      Caption = 'Test Connection'
      OnExecute = TestConnectionExecute
      OnUpdate = ActionsUpdate
    end
    object EditDrivers: TAction
      Caption = 'Driver Settings'
      OnExecute = EditDriversExecute
    end
    object FileExit: TAction
      Caption = 'Exit'
      OnExecute = FileExitExecute
    end
    object EditCut: TEditCut
      Caption = 'Cut'
    end
    object EditCopy: TEditCopy
      Caption = 'Copy'
    end
    object EditPaste: TEditPaste
      Caption = 'Paste'
    end
    object EditDelete: TEditDelete
      Caption = 'Delete'
    end
    object HelpAbout: TAction
      Caption = 'About'
    end
  end
  object ImageList1: TImageList
  end
  object ConnectionPopup: TPopupMenu
    object Add1: TMenuItem
      Action = AddConnection
    end
    object Delete1: TMenuItem
      Action = DeleteConnection
    end
    object RenameConnection1: TMenuItem
      Action = RenameConnection
    end
    object TestConnection1: TMenuItem
      Action = TestConnection
    end
  end
  object MainMenu: TMainMenu
    object File1: TMenuItem
      Caption = '&File'
      object Exit1: TMenuItem
        Action = FileExit
      end
    end
    object Edit1: TMenuItem
      Caption = '&Edit'
      object AddConnection1: TMenuItem
        Action = AddConnection
      end
      object Delete2: TMenuItem
        Action = DeleteConnection
      end
      object RenameConnection2: TMenuItem
        Action = RenameConnection
      end
      object TestConnection2: TMenuItem
        Action = TestConnection
      end
      object N1: TMenuItem
        Caption = '-'
      end
      object Cut1: TMenuItem
        Action = EditCut
      end
      object Copy1: TMenuItem
        Action = EditCopy
      end
      object Paste1: TMenuItem
        Action = EditPaste
      end
      object Delete3: TMenuItem
        Action = EditDelete
      end
    end
    object Help1: TMenuItem
      Caption = '&Help'
    end
  end
end
