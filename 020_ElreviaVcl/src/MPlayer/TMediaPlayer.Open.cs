using bmm = Elrevia.Vcl.MMSystem;

namespace Elrevia.Vcl.MPlayer
{
    public partial class TMediaDevice { public static MetaTMediaDevice MetaInstance; }

    public partial class TMediaPlayer
    {
        internal static MetaTMediaPlayer FMetaInstance;

        /// <summary>The class reference's one instance, made by its class constructor when first read.</summary>
        public static MetaTMediaPlayer MetaInstance
        {
            get { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MetaTMediaPlayer).TypeHandle); return FMetaInstance; }
            set { FMetaInstance = value; }
        }

        /// <summary>
        /// Opens the device of DeviceType, or the file named by FileName on it (the system picks the
        /// device for the file when DeviceType is dtAutoSelect), and reads what the device can do.
        /// An open device is closed first. Loaded calls it when AutoOpen is set. No file held it;
        /// written from its callers and the commands beside it: Wait and Notify apply once, the
        /// command waits by default, and a failed open raises EMCIDeviceError with the device's
        /// message. The window is told when the command ends, so its handle goes only with Notify.
        /// </summary>
        public void Open()
        {
            bmm::tagMCI_OPEN_PARMS OpenParm = default;
            if (this.deviceOpen)
            {
                this.Close();
            }
            this.flags = bmm::Unit.MCI_WAIT;
            if (this.useWait)
            {
                this.flags = this.wait ? bmm::Unit.MCI_WAIT : 0;
                this.useWait = false;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    OpenParm.dwCallback = base.Handle;
                }
                this.useNotify = false;
            }
            if (this.shareable)
            {
                this.flags = this.flags | bmm::Unit.MCI_OPEN_SHAREABLE;
            }
            if (this.deviceType != TMPDeviceTypes.dtAutoSelect)
            {
                this.flags = this.flags | bmm::Unit.MCI_OPEN_TYPE;
                OpenParm.lpstrDeviceType = Unit.DeviceTypeNames[(int)this.deviceType];
            }
            if (!string.IsNullOrEmpty(this.fileName))
            {
                this.flags = this.flags | bmm::Unit.MCI_OPEN_ELEMENT;
                OpenParm.lpstrElementName = this.fileName;
            }
            this.error = (int)bmm::Unit.mciSendCommand(0, bmm::Unit.MCI_OPEN, (uint)this.flags, ref OpenParm);
            if (this.error != 0)
            {
                throw new EMCIDeviceError(this.GetErrorMessage());
            }
            if (this.mediaDevice == null)
            {
                this.mediaDevice = new TMediaDevice();
            }
            this.mediaDevice.FDeviceId = (ushort)OpenParm.wDeviceID;
            this.deviceOpen = true;
            this.capabilities = 0;
            this.canPlay = this.DeviceCap(bmm::Unit.MCI_GETDEVCAPS_CAN_PLAY) != 0;
            this.canRecord = this.DeviceCap(bmm::Unit.MCI_GETDEVCAPS_CAN_RECORD) != 0;
            this.canEject = this.DeviceCap(bmm::Unit.MCI_GETDEVCAPS_CAN_EJECT) != 0;
            // Frames are stepped, and pictures shown in a window, on the video kinds of device.
            uint Kind = this.DeviceCap(bmm::Unit.MCI_GETDEVCAPS_DEVICE_TYPE);
            this.usesWindow = Kind == bmm::Unit.MCI_DEVTYPE_ANIMATION || Kind == bmm::Unit.MCI_DEVTYPE_DIGITAL_VIDEO || Kind == bmm::Unit.MCI_DEVTYPE_OVERLAY;
            this.canStep = this.usesWindow || Kind == bmm::Unit.MCI_DEVTYPE_VCR;
            if (this.canStep) this.capabilities |= TMPDevCapsSet.mpCanStep;
            if (this.canEject) this.capabilities |= TMPDevCapsSet.mpCanEject;
            if (this.canPlay) this.capabilities |= TMPDevCapsSet.mpCanPlay;
            if (this.canRecord) this.capabilities |= TMPDevCapsSet.mpCanRecord;
            if (this.usesWindow) this.capabilities |= TMPDevCapsSet.mpUsesWindow;
            if (this.autoEnable)
            {
                this.AutoButtonSet(TMPBtnType.btStop);
                this.UpdateAutoButtons();
            }
        }

        /// <summary>One item of the open device's capabilities (MCI_GETDEVCAPS).</summary>
        internal uint DeviceCap(uint Item)
        {
            bmm::tagMCI_GETDEVCAPS_PARMS DevCapParm = default;
            DevCapParm.dwItem = Item;
            bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_GETDEVCAPS, bmm::Unit.MCI_WAIT | bmm::Unit.MCI_GETDEVCAPS_ITEM, ref DevCapParm);
            return DevCapParm.dwReturn;
        }

        /// <summary>
        /// The buttons that AutoEnable leaves usable after Btn's command (or after Open, as Stop):
        /// only what the device can do; while it plays or records, all but Play and Record; when
        /// it stands (stopped, ejected, moved to another place), all but Pause and Stop; Pause
        /// leaves them all, as it also resumes. No file held it; written from its callers (a
        /// button clicked or its key pressed, the command done without error on an open device).
        /// </summary>
        internal void AutoButtonSet(TMPBtnType Btn)
        {
            TButtonSet Can = 0;
            if (this.canPlay) Can |= TButtonSet.btPlay | TButtonSet.btPause | TButtonSet.btStop | TButtonSet.btNext | TButtonSet.btPrev;
            if (this.canStep) Can |= TButtonSet.btStep | TButtonSet.btBack;
            if (this.canRecord) Can |= TButtonSet.btRecord | TButtonSet.btPause | TButtonSet.btStop;
            if (this.canEject) Can |= TButtonSet.btEject;
            switch (Btn)
            {
                case TMPBtnType.btPlay:
                case TMPBtnType.btRecord:
                    this.autoButtons = Can & ~(TButtonSet.btPlay | TButtonSet.btRecord);
                    break;
                case TMPBtnType.btPause:
                    this.autoButtons = Can;
                    break;
                default:
                    this.autoButtons = Can & ~(TButtonSet.btPause | TButtonSet.btStop);
                    break;
            }
        }
    }
}
