// Stand-in for the TWAIN Data Source Manager (twain_32.dll, DSM_Entry) and one TWAIN data source:
// a sheet-fed "scanner" whose feeder holds the image files (bmp, gif, jpg, png, tif) of the folder
// named by the environment variable EVSAVO_SCANNER_FOLDER, in file name order. Each native
// transfer delivers the next file as a 24-bit DIB in global memory with the file's resolution;
// the feeder is loaded again each time the source is enabled. The operations are the triplets of
// the TWAIN protocol that the program's wrapper (Evsavo.Extension.TwainLib) sends, with the
// states and return codes of the TWAIN specification.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TwainDsm
{
    public enum TwDG : uint
    {
        Control = 0x0001,
        Image = 0x0002,
    }

    public enum TwDAT : ushort
    {
        Event = 0x0002,
        Identity = 0x0003,
        Parent = 0x0004,
        PendingXfers = 0x0005,
        UserInterface = 0x0009,
        ImageNativeXfer = 0x0104,
    }

    public enum TwMSG : ushort
    {
        Null = 0x0000,
        Get = 0x0001,
        Reset = 0x0007,
        XferReady = 0x0101,
        CloseDSReq = 0x0102,
        CloseDSOK = 0x0103,
        OpenDSM = 0x0301,
        CloseDSM = 0x0302,
        OpenDS = 0x0401,
        CloseDS = 0x0402,
        UserSelect = 0x0403,
        DisableDS = 0x0501,
        EnableDS = 0x0502,
        ProcessEvent = 0x0601,
        EndXfer = 0x0701,
    }

    public enum TwRC : short
    {
        Success = 0,
        Failure = 1,
        Cancel = 3,
        DSEvent = 4,
        NotDSEvent = 5,
        XferDone = 6,
    }

    /// <summary>TW_IDENTITY: an application or a source.</summary>
    public class TwIdentity
    {
        public int Id;
        public string Manufacturer = "";
        public string ProductFamily = "";
        public string ProductName = "";
    }

    /// <summary>TW_USERINTERFACE.</summary>
    public class TwUserInterface
    {
        public bool ShowUI;
        public bool ModalUI;
        public IntPtr ParentHand;
    }

    /// <summary>TW_EVENT: the application's message, and the source's answer.</summary>
    public class TwEvent
    {
        public IntPtr EventPtr;
        public TwMSG Message;
    }

    /// <summary>TW_PENDINGXFERS.</summary>
    public class TwPendingXfers
    {
        public short Count;
    }

    public static class Dsm
    {
        /// <summary>Names the folder whose image files the scanner delivers.</summary>
        private const string FOLDER_VARIABLE = "EVSAVO_SCANNER_FOLDER";

        private static readonly string[] s_arrExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };

        // Session state, 1..7 as in the specification (DSM open = 3, source open = 4, enabled = 5,
        // transfer ready = 6, transferring = 7).
        private static int s_nState = 2;
        private static int s_nLastAppId = 0;
        private static IntPtr s_hParent = IntPtr.Zero;
        private static bool s_bReadyPosted = false;
        private static readonly List<string> s_listFeeder = new List<string>();

        private static TwIdentity Source()
        {
            TwIdentity id = new TwIdentity();
            id.Id = 1;
            id.Manufacturer = "Evsavo";
            id.ProductFamily = "Folder Scanner";
            id.ProductName = "Folder Scanner";
            return id;
        }

        /// <summary>
        /// DSM_Entry for the operations whose data is a handle: DAT_PARENT (the window) and
        /// DAT_IMAGENATIVEXFER (the DIB handed back).
        /// </summary>
        public static TwRC DSM_Entry(TwIdentity origin, TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, ref IntPtr handle)
        {
            if (dg == TwDG.Control && dat == TwDAT.Parent)
            {
                if (msg == TwMSG.OpenDSM)
                {
                    if (s_nState != 2 || handle == IntPtr.Zero)
                        return TwRC.Failure;
                    origin.Id = ++s_nLastAppId;
                    s_hParent = handle;
                    s_nState = 3;
                    return TwRC.Success;
                }
                if (msg == TwMSG.CloseDSM)
                {
                    if (s_nState != 3)
                        return TwRC.Failure;
                    s_nState = 2;
                    s_hParent = IntPtr.Zero;
                    return TwRC.Success;
                }
            }
            else if (dg == TwDG.Image && dat == TwDAT.ImageNativeXfer && msg == TwMSG.Get)
            {
                if (s_nState != 6 || s_listFeeder.Count == 0)
                    return TwRC.Failure;
                try
                {
                    handle = CreateDib(s_listFeeder[0]);
                }
                catch (Exception)
                {
                    return TwRC.Failure;
                }
                s_nState = 7;
                return TwRC.XferDone;
            }
            return TwRC.Failure;
        }

        /// <summary>
        /// DSM_Entry for the other operations: the data is the TW_ structure of the triplet.
        /// </summary>
        public static TwRC DSM_Entry(TwIdentity origin, TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, object data)
        {
            if (dg != TwDG.Control || s_nState < 3)
                return TwRC.Failure;
            switch (dat)
            {
                case TwDAT.Identity:
                    return Identity(msg, (TwIdentity)data);
                case TwDAT.UserInterface:
                    return UserInterface(dest, msg, (TwUserInterface)data);
                case TwDAT.Event:
                    return ProcessEvent(dest, msg, (TwEvent)data);
                case TwDAT.PendingXfers:
                    return PendingXfers(dest, msg, (TwPendingXfers)data);
            }
            return TwRC.Failure;
        }

        private static TwRC Identity(TwMSG msg, TwIdentity id)
        {
            switch (msg)
            {
                case TwMSG.UserSelect:
                    return UserSelect(id);
                case TwMSG.OpenDS:
                    if (s_nState != 3)
                        return TwRC.Failure;
                    // A source is opened by its product name; an empty name opens the default.
                    if (id.ProductName != "" && id.ProductName != Source().ProductName)
                        return TwRC.Failure;
                    Copy(Source(), id);
                    s_nState = 4;
                    return TwRC.Success;
                case TwMSG.CloseDS:
                    if (s_nState != 4)
                        return TwRC.Failure;
                    s_nState = 3;
                    return TwRC.Success;
            }
            return TwRC.Failure;
        }

        /// <summary>
        /// The manager's "select source" dialog, over the window of the session.
        /// </summary>
        private static TwRC UserSelect(TwIdentity id)
        {
            using (Form form = new Form())
            using (ListBox list = new ListBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "ソースの選択";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(260, 150);
                list.Bounds = new Rectangle(10, 10, 240, 96);
                list.Items.Add(Source().ProductName);
                list.SelectedIndex = 0;
                ok.Text = "選択";
                ok.Bounds = new Rectangle(94, 116, 75, 25);
                ok.DialogResult = DialogResult.OK;
                cancel.Text = "キャンセル";
                cancel.Bounds = new Rectangle(175, 116, 75, 25);
                cancel.DialogResult = DialogResult.Cancel;
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(Control.FromHandle(s_hParent)) != DialogResult.OK || list.SelectedIndex < 0)
                    return TwRC.Cancel;
            }
            Copy(Source(), id);
            return TwRC.Success;
        }

        private static TwRC UserInterface(TwIdentity dest, TwMSG msg, TwUserInterface ui)
        {
            if (dest == null || dest.Id != Source().Id)
                return TwRC.Failure;
            if (msg == TwMSG.EnableDS)
            {
                if (s_nState != 4)
                    return TwRC.Failure;
                LoadFeeder();
                // An empty feeder (or no folder) is an error of the device.
                if (s_listFeeder.Count == 0)
                    return TwRC.Failure;
                s_nState = 5;
                // Without a user interface the sheets are scanned at once: the next event the
                // application passes is answered with MSG_XFERREADY.
                s_bReadyPosted = true;
                return TwRC.Success;
            }
            if (msg == TwMSG.DisableDS)
            {
                if (s_nState != 5)
                    return TwRC.Failure;
                s_bReadyPosted = false;
                s_nState = 4;
                return TwRC.Success;
            }
            return TwRC.Failure;
        }

        private static TwRC ProcessEvent(TwIdentity dest, TwMSG msg, TwEvent ev)
        {
            if (msg != TwMSG.ProcessEvent || dest == null || dest.Id != Source().Id)
                return TwRC.Failure;
            ev.Message = TwMSG.Null;
            if (s_nState != 5 || !s_bReadyPosted)
                return TwRC.NotDSEvent;
            s_bReadyPosted = false;
            s_nState = 6;
            ev.Message = TwMSG.XferReady;
            return TwRC.DSEvent;
        }

        private static TwRC PendingXfers(TwIdentity dest, TwMSG msg, TwPendingXfers pending)
        {
            if (msg == TwMSG.EndXfer)
            {
                if (s_nState != 7 && s_nState != 6)
                    return TwRC.Failure;
                if (s_listFeeder.Count > 0)
                    s_listFeeder.RemoveAt(0);
            }
            else if (msg == TwMSG.Reset)
            {
                if (s_nState != 6)
                    return TwRC.Failure;
                s_listFeeder.Clear();
            }
            else
            {
                return TwRC.Failure;
            }
            pending.Count = (short)s_listFeeder.Count;
            s_nState = s_listFeeder.Count > 0 ? 6 : 5;
            return TwRC.Success;
        }

        private static void LoadFeeder()
        {
            s_listFeeder.Clear();
            string strFolder = Environment.GetEnvironmentVariable(FOLDER_VARIABLE);
            if (string.IsNullOrEmpty(strFolder) || !Directory.Exists(strFolder))
                return;
            foreach (string strFile in Directory.GetFiles(strFolder))
            {
                if (Array.IndexOf(s_arrExtensions, Path.GetExtension(strFile).ToLowerInvariant()) >= 0)
                    s_listFeeder.Add(strFile);
            }
            s_listFeeder.Sort(StringComparer.Ordinal);
        }

        private static void Copy(TwIdentity from, TwIdentity to)
        {
            to.Id = from.Id;
            to.Manufacturer = from.Manufacturer;
            to.ProductFamily = from.ProductFamily;
            to.ProductName = from.ProductName;
        }

        /// <summary>
        /// A bottom-up 24-bit DIB (BITMAPINFOHEADER and rows padded to 4 bytes) of the image
        /// file, in memory from Marshal.AllocHGlobal, with the file's resolution.
        /// </summary>
        private static IntPtr CreateDib(string strFile)
        {
            using (Image image = Image.FromFile(strFile))
            using (Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
                }
                int nStride = (bmp.Width * 3 + 3) & ~3;
                int nSize = 40 + nStride * bmp.Height;
                byte[] dib = new byte[nSize];
                BitConverter.GetBytes(40).CopyTo(dib, 0);
                BitConverter.GetBytes(bmp.Width).CopyTo(dib, 4);
                BitConverter.GetBytes(bmp.Height).CopyTo(dib, 8);
                BitConverter.GetBytes((short)1).CopyTo(dib, 12);
                BitConverter.GetBytes((short)24).CopyTo(dib, 14);
                BitConverter.GetBytes(nStride * bmp.Height).CopyTo(dib, 20);
                BitConverter.GetBytes((int)Math.Round(image.HorizontalResolution / 0.0254)).CopyTo(dib, 24);
                BitConverter.GetBytes((int)Math.Round(image.VerticalResolution / 0.0254)).CopyTo(dib, 28);
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        IntPtr row = new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride);
                        Marshal.Copy(row, dib, 40 + (bmp.Height - 1 - y) * nStride, bmp.Width * 3);
                    }
                }
                finally
                {
                    bmp.UnlockBits(data);
                }
                IntPtr hDib = Marshal.AllocHGlobal(nSize);
                Marshal.Copy(dib, 0, hDib, nSize);
                return hDib;
            }
        }
    }
}
