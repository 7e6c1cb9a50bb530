/*
 * A Component whose constructor runs an initializer that sets nothing up.
 */
using System;
using System.ComponentModel;

namespace Forms
{
    public class Component1 : Component
    {
        public Component1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
    }
}
