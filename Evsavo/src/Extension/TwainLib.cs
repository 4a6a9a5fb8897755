using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TwainDsm;

namespace Evsavo.Extension.TwainLib
{
    /// <summary>
    /// What a window message meant to the scanner session (Twain.PassMessage).
    /// </summary>
    public enum TwainCommand
    {
        /// <summary>Not a message of the source: the application handles it.</summary>
        Not,
        /// <summary>Taken by the source, nothing to do.</summary>
        Null,
        /// <summary>The source has images ready: TransferPictures.</summary>
        TransferReady,
        /// <summary>The source asks to be closed (its user interface was closed).</summary>
        CloseRequest,
        /// <summary>The source's settings were confirmed and it asks to be closed.</summary>
        CloseOk,
    }

    /// <summary>
    /// The program's scanner session through the TWAIN source manager: the manager is opened
    /// for a window (state 3), a source is chosen, opened and enabled (states 4 and 5); while
    /// it is enabled every message of the window goes to the source (PassMessage) until it
    /// reports images ready (state 6), which are taken as native transfers (DIBs).
    /// </summary>
    public class Twain
    {
        #region Fields

        private readonly TwIdentity m_appId = new TwIdentity();
        private readonly TwIdentity m_srcId = new TwIdentity();
        private IntPtr m_hWnd = IntPtr.Zero;
        private int m_nState = 1;
        /// <summary>An unmanaged MSG for DAT_EVENT.</summary>
        private IntPtr m_pMsg = IntPtr.Zero;

        [StructLayout(LayoutKind.Sequential)]
        private struct WINMSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int x;
            public int y;
        }

        #endregion

        public Twain()
        {
            m_appId.Manufacturer = "Evsavo";
            m_appId.ProductFamily = "Evsavo";
            m_appId.ProductName = Application.ProductName;
        }

        /// <summary>
        /// The session's TWAIN state: 1 before Init, 3 with the manager open, 4 with a source
        /// open, 5 while it is enabled, 6 with images pending.
        /// </summary>
        public int State
        {
            get { return m_nState; }
        }

        /// <summary>
        /// Opens the source manager for the window.
        /// </summary>
        public bool Init(IntPtr hWnd)
        {
            Finish();
            IntPtr hParent = hWnd;
            if (Dsm.DSM_Entry(m_appId, null, TwDG.Control, TwDAT.Parent, TwMSG.OpenDSM, ref hParent) != TwRC.Success)
                return false;
            m_hWnd = hWnd;
            m_nState = 3;
            return true;
        }

        /// <summary>
        /// The manager's dialog for choosing the source; the chosen source's name, or null when
        /// the user cancelled or there is no session.
        /// </summary>
        public string Select()
        {
            if (m_nState != 3)
                return null;
            TwIdentity id = new TwIdentity();
            if (Dsm.DSM_Entry(m_appId, null, TwDG.Control, TwDAT.Identity, TwMSG.UserSelect, id) != TwRC.Success)
                return null;
            return id.ProductName;
        }

        /// <summary>
        /// Opens the source of the name and enables it without its own user interface; the
        /// images then come through PassMessage. False (and state 3 again) when the source
        /// cannot be opened or has nothing to scan.
        /// </summary>
        public bool Acquire(string strSource)
        {
            if (m_nState != 3)
                return false;
            m_srcId.Id = 0;
            m_srcId.ProductName = strSource ?? "";
            if (Dsm.DSM_Entry(m_appId, null, TwDG.Control, TwDAT.Identity, TwMSG.OpenDS, m_srcId) != TwRC.Success)
                return false;
            m_nState = 4;
            TwUserInterface ui = new TwUserInterface();
            ui.ShowUI = false;
            ui.ModalUI = false;
            ui.ParentHand = m_hWnd;
            if (Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.UserInterface, TwMSG.EnableDS, ui) != TwRC.Success)
            {
                CloseSrc();
                return false;
            }
            m_nState = 5;
            return true;
        }

        /// <summary>
        /// Gives a message of the window to the enabled source and says what it meant.
        /// </summary>
        public TwainCommand PassMessage(ref Message m)
        {
            if (m_nState < 5)
                return TwainCommand.Not;
            if (m_pMsg == IntPtr.Zero)
                m_pMsg = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINMSG)));
            WINMSG msg = new WINMSG();
            msg.hwnd = m.HWnd;
            msg.message = m.Msg;
            msg.wParam = m.WParam;
            msg.lParam = m.LParam;
            Point pt = Cursor.Position;
            msg.x = pt.X;
            msg.y = pt.Y;
            Marshal.StructureToPtr(msg, m_pMsg, false);

            TwEvent ev = new TwEvent();
            ev.EventPtr = m_pMsg;
            TwRC rc = Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.Event, TwMSG.ProcessEvent, ev);
            if (rc == TwRC.NotDSEvent)
                return TwainCommand.Not;
            switch (ev.Message)
            {
                case TwMSG.XferReady:
                    m_nState = 6;
                    return TwainCommand.TransferReady;
                case TwMSG.CloseDSReq:
                    return TwainCommand.CloseRequest;
                case TwMSG.CloseDSOK:
                    return TwainCommand.CloseOk;
            }
            return TwainCommand.Null;
        }

        /// <summary>
        /// Takes the pending images, at most nMax of them (the rest are discarded), as bitmaps
        /// with their resolution. The source stays enabled (state 5) for CloseSrc.
        /// </summary>
        public List<Bitmap> TransferPictures(int nMax)
        {
            List<Bitmap> list = new List<Bitmap>();
            if (m_nState != 6)
                return list;
            TwPendingXfers pending = new TwPendingXfers();
            do
            {
                IntPtr hDib = IntPtr.Zero;
                if (Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Image, TwDAT.ImageNativeXfer, TwMSG.Get, ref hDib) != TwRC.XferDone)
                {
                    Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.PendingXfers, TwMSG.Reset, pending);
                    break;
                }
                try
                {
                    list.Add(BitmapFromDib(hDib));
                }
                finally
                {
                    Marshal.FreeHGlobal(hDib);
                }
                pending.Count = 0;
                if (Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.PendingXfers, TwMSG.EndXfer, pending) != TwRC.Success)
                    break;
                if (pending.Count != 0 && list.Count >= nMax)
                {
                    Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.PendingXfers, TwMSG.Reset, pending);
                    break;
                }
            }
            while (pending.Count != 0);
            m_nState = 5;
            return list;
        }

        /// <summary>
        /// Disables and closes the source (back to state 3).
        /// </summary>
        public void CloseSrc()
        {
            if (m_nState >= 5)
            {
                TwUserInterface ui = new TwUserInterface();
                Dsm.DSM_Entry(m_appId, m_srcId, TwDG.Control, TwDAT.UserInterface, TwMSG.DisableDS, ui);
                m_nState = 4;
            }
            if (m_nState == 4)
            {
                Dsm.DSM_Entry(m_appId, null, TwDG.Control, TwDAT.Identity, TwMSG.CloseDS, m_srcId);
                m_nState = 3;
            }
        }

        /// <summary>
        /// Ends the session: the source and the manager are closed.
        /// </summary>
        public void Finish()
        {
            CloseSrc();
            if (m_nState == 3)
            {
                IntPtr hParent = m_hWnd;
                Dsm.DSM_Entry(m_appId, null, TwDG.Control, TwDAT.Parent, TwMSG.CloseDSM, ref hParent);
            }
            m_nState = 1;
            if (m_pMsg != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_pMsg);
                m_pMsg = IntPtr.Zero;
            }
        }

        /// <summary>
        /// A 24-bit bitmap of an uncompressed DIB in memory (BITMAPINFOHEADER, colour table,
        /// rows; 1, 4, 8, 24 or 32 bits a pixel), with the DIB's resolution (96 dpi when it
        /// gives none).
        /// </summary>
        public static Bitmap BitmapFromDib(IntPtr hDib)
        {
            int nHeaderSize = Marshal.ReadInt32(hDib, 0);
            int nWidth = Marshal.ReadInt32(hDib, 4);
            int nHeight = Marshal.ReadInt32(hDib, 8);
            int nBits = Marshal.ReadInt16(hDib, 14);
            int nCompression = Marshal.ReadInt32(hDib, 16);
            int nPpmX = Marshal.ReadInt32(hDib, 24);
            int nPpmY = Marshal.ReadInt32(hDib, 28);
            int nColors = Marshal.ReadInt32(hDib, 32);
            if (nCompression != 0 || (nBits != 1 && nBits != 4 && nBits != 8 && nBits != 24 && nBits != 32))
                throw new NotSupportedException("DIB " + nBits + " bits, compression " + nCompression);
            if (nColors == 0 && nBits <= 8)
                nColors = 1 << nBits;
            bool bBottomUp = nHeight > 0;
            nHeight = Math.Abs(nHeight);
            int nStride = (nWidth * nBits + 31) / 32 * 4;

            byte[] palette = new byte[nColors * 4];
            if (nBits <= 8)
                Marshal.Copy(new IntPtr(hDib.ToInt64() + nHeaderSize), palette, 0, palette.Length);
            byte[] bits = new byte[nStride * nHeight];
            Marshal.Copy(new IntPtr(hDib.ToInt64() + nHeaderSize + (nBits <= 8 ? palette.Length : 0)), bits, 0, bits.Length);

            Bitmap bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, nWidth, nHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[data.Stride];
                for (int y = 0; y < nHeight; y++)
                {
                    int nSrc = (bBottomUp ? nHeight - 1 - y : y) * nStride;
                    for (int x = 0; x < nWidth; x++)
                    {
                        int nDst = x * 3;
                        if (nBits >= 24)
                        {
                            int n = nSrc + x * (nBits / 8);
                            row[nDst] = bits[n];
                            row[nDst + 1] = bits[n + 1];
                            row[nDst + 2] = bits[n + 2];
                        }
                        else
                        {
                            int nBit = x * nBits;
                            int nIndex = (bits[nSrc + nBit / 8] >> (8 - nBits - nBit % 8)) & ((1 << nBits) - 1);
                            row[nDst] = palette[nIndex * 4];
                            row[nDst + 1] = palette[nIndex * 4 + 1];
                            row[nDst + 2] = palette[nIndex * 4 + 2];
                        }
                    }
                    Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), data.Stride);
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            float fDpiX = nPpmX > 0 ? (float)Math.Round(nPpmX * 0.0254) : 96f;
            float fDpiY = nPpmY > 0 ? (float)Math.Round(nPpmY * 0.0254) : 96f;
            bmp.SetResolution(fDpiX, fDpiY);
            return bmp;
        }
    }
}
