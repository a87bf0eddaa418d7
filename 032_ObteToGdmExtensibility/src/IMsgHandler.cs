/*
 * Joins sending and processing of IDE messages in one object, and adds external forms, two more
 * send overloads, a registry of integer action ids, type and key checks, and events for
 * initialization, command update and execution, and incoming messages. IMsgProcessor, declared
 * below, holds the single ProcessMessage method.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{

    // *********************************************************************
    //  IMsgHandler
    // 
    /// <summary>
    /// represents a dispatcher/processor object
    /// </summary>
    // *********************************************************************

    [System.CLSCompliant(false)]
    public interface IMsgHandler : IMsgDispatcher, IMsgProcessor
    {

        Form[] ExternalForms { get; }

        IdeMsgEventArgs SendMessage(object sender, IdeForm recipient, IdeMsgEventArgs e);

        /// <summary>
        /// Carries two IdeCmdActionState values, state and flags, along with the message.
        /// </summary>
        IdeMsgEventArgs SendMessage(object sender,
                                    IdeMsgEventArgs e,
                                    IdeCmdActionState state,
                                    IdeCmdActionState flags);


        // --------------------------------------------------
        // Actions registry
        // 
        void AddAction(int id);
        /// <summary>
        /// Registers several ids in one call; HasAction tests a single id.
        /// </summary>
        void AddActions(IEnumerable<int> ids);
        void RemoveAction(int id);
        void ClearActions();

        bool HasAction(int id);

        // --------------------------------------------------
        // Comparable
        //
        bool IsOfType(Type type);

        // --------------------------------------------------
        // Key owned ?
        //
        bool IsKeyOwned(KeyInfo key);
        bool IsKeyOwned();

        // --------------------------------------------------
        // events
        //
        event EventHandler IdeInitialized;

        event IdeCmdUpdateEventHandler IdeCmdUpdate;
        event IdeCmdExecuteEventHandler IdeCmdExecute;

        event IdeMsgEventHandler IdeMessage;
    }

    // *********************************************************************
    //  IMsgProcessor
    // 
    /// <summary>
    /// Process messages
    /// </summary>
    // *********************************************************************
    public interface IMsgProcessor
    {
        /// <summary>
        /// Handles one message; nothing is returned, unlike SendMessage.
        /// </summary>
        void ProcessMessage(object sender, IdeMsgEventArgs e);
    }


}
