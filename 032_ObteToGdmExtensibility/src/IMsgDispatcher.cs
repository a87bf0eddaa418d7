/*
 * Sends IdeMsgEventArgs without an explicit recipient, to a given form, or to a form type, and
 * returns an IdeMsgEventArgs to the caller.
 */
using System.Windows.Forms;
using System;

namespace ObteTo.Gdm.Extensibility
{
    // *********************************************************************
    //  IMsgDispatcher
    // 
    /// <summary>
    /// Send messages
    /// </summary>
    // *********************************************************************

    public interface IMsgDispatcher
    {
        IdeMsgEventArgs SendMessage(object sender, IdeMsgEventArgs e);

        IdeMsgEventArgs SendMessage(object sender, Form recipient, IdeMsgEventArgs e);
        IdeMsgEventArgs SendMessage(object sender, Type recipient, IdeMsgEventArgs e);
    }

}
