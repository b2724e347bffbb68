/*
 * Creates the hidden message window identified by CybeLioClass and CybeLioName, which the agent
 * can find. It routes that window's messages to a Receive handler and lets WM_COPYDATA through
 * from other processes.
 */
using System;
using System.Windows;
using ElteVex;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace CybeLio
{
    class Register
    {
        public const string CYBELIO_CLASS = "CybeLioClass";
        public const string CYBELIO_NAME = "CybeLioName";
        public const int WM_COPYDATA = 0x004A;

        //MessageReceiver(填入自己的類別名稱及視窗名稱，才有讓訊息接受者找尋的依據)。 
        private MessageReceiver receiver;

        //我們將要在Receive.cs撰寫客製化的訊息處理函式。
        private Receive msg;

        //允許其他程序的訊息傳入自己的application              
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        public void RegistFormMessage()
        {
            //用類別名稱及視窗名稱註冊訊息傳送者，以便於做訊息辨識。 
            receiver = new MessageReceiver(CYBELIO_CLASS, CYBELIO_NAME);
            // Building a Receive here makes it the shared instance if none exists yet.
            msg = new Receive();
           
            //訂閱WndProc訊息。
            receiver.WndProc += new EventHandler<MessageEventArgs>(msg.ReceiveProc);

            // Flag 1 adds WM_COPYDATA to the allowed list, so a process at a lower integrity level
            // can still deliver it. The return value is not checked.
            ChangeWindowMessageFilter(WM_COPYDATA, 1);

        }
    }
}
