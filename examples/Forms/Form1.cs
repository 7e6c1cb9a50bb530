using System;
using System.Windows.Forms;

namespace Forms
{
    public class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Form1";
        }
    }
}
