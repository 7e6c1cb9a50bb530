/*
 * Checks that a page scroller answering a left-scroll notification moves its Position back by the
 * step: 100 - 30 = 70. The notification record is copied into a page mapped through libc's mmap,
 * and that page's address is passed as the message's LParam. The page is unmapped in the finally
 * block whether or not an assertion fails.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Messages;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class PageScrollerTests
    {
        [DllImport("libc")]
        static extern IntPtr mmap(IntPtr Addr, UIntPtr Length, int Prot, int Flags, int Fd, IntPtr Offset);
        [DllImport("libc")]
        static extern int munmap(IntPtr Addr, UIntPtr Length);

        [Fact]
        public void AScrollLeftMovesThePositionBack()
        {
            // The message's LParam holds 32 bits, so the notification record lies in the low 2 GB
            // (read and write, private, anonymous, MAP_32BIT).
            IntPtr Record = mmap(IntPtr.Zero, (UIntPtr)4096, 3, 0x62, -1, IntPtr.Zero);
            try
            {
                NMPGSCROLL Scroll = new NMPGSCROLL { iDir = 4, iXpos = 100, iScroll = 30 };   // PGF_SCROLLLEFT
                Scroll.hdr.code = -901;                                                          // PGN_SCROLL
                // StructureToPtr copies the record into the mapped page, which CNNotify reads
                // through the LParam address.
                Marshal.StructureToPtr(Scroll, Record, false);
                TWMNotifyPS Message = new TWMNotifyPS(new TMessage(48206, 0, (int)Record));    // CN_NOTIFY
                TPageScroller Scroller = new TPageScroller(null);

                Scroller.CNNotify(ref Message);
                Assert.Equal(70, Scroller.Position);
                Assert.Equal(30, Message.NMPGScroll.iScroll);                                    // the pager gets the step's size
            }
            finally
            {
                munmap(Record, (UIntPtr)4096);
            }
        }
    }
}
