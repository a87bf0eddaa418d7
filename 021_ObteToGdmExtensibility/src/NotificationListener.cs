/*
 * Wraps a TLS 1.2 web socket that listens for server notifications for one subscriber. Start opens
 * the socket, and the Opened handler sends the subscriber id before raising OnStarted. Incoming
 * messages are re-raised raw, and those of the notification kind are also parsed from JSON and
 * raised as OnNotification. Each event keeps its handlers in a list. Its raise method marshals
 * onto the thread of the ISynchronizeInvoke passed to the constructor and swallows handler
 * exceptions. Stop closes the socket, detaches the handlers and raises OnStopped.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.IO;
using System.Reflection.Emit;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.WebSockets;

namespace ObteTo.Gdm.Extensibility
{
  /// <summary>
  /// Handles a message received or sent over the notification web socket.
  /// </summary>
  [CLSCompliant(false)]
  public delegate void MessageReceivedEventHandler(Object sender, MessageEventArgs e);

  public class NotificationListener : ISynchronizeInvoke
  {
	/// <summary>
	/// Start creates a new instance each time, and Stop detaches its handlers and clears it.
	/// </summary>
	private ObteTo.Gdm.WebSockets.WebSocket Listener;
	private readonly ISynchronizeInvoke _SynchronizingObject;
	private readonly Subscriber _Subscriber;
	private readonly String _Url;
	/// <summary>
	/// This is true only when the url, the subscriber and the synchronizing object were all
	/// non-null at construction; otherwise Start does nothing.
	/// </summary>
	private readonly Boolean _Initialized;
	private String _ProxyServer;
	private Int32 _ProxyPort;
	private Boolean _Started;
	private Boolean _Aborted;
	  
	public void Start()
	{
	  // _Started becomes true only when the socket reports Opened, not when Open is called here.
	  if (!_Initialized || _Started)
	  {
		return;
	  }
	  try
	  {
	    Listener = new ObteTo.Gdm.WebSockets.WebSocket(_Url, "", null, null, "", "", WebSocketVersion.None, null, SslProtocols.Tls12);
		// The proxy is applied only when a server name is set; otherwise ProxyPort is ignored.
		if (!String.IsNullOrEmpty(_ProxyServer))
		{
		  Listener.SetProxy(_ProxyServer, _ProxyPort);
		}
		Listener.Opened += InjectSocket_Opened;
		Listener.Error += InjectSocket_Error;
		Listener.MessageReceived += InjectSocket_MessageReceived;
		Listener.MessageSent += InjectSocket_MessageSent;
		Listener.Closed += InjectSocket_Closed;
		Listener.Open();
	  }
	  catch (Exception e)
	  {
		// Failures while creating or opening the socket go to OnException instead of being thrown
		// to the caller.
		RaiseOnException(new ExceptionEventArgs(e));
	  }
	}
	
	public void Stop()
	{
	  // Nothing happens unless the Opened handler has run, so a connection that never opened is
	  // not torn down here.
	  if (!_Started)
	  {
		return;
	  }
	  _Aborted = true;
	  // This processes pending window messages, including event raises already marshaled to the UI
	  // thread, before the socket is touched.
	  Application.DoEvents();
	  if (Listener != null)
	  {
		// Close is called only on an open socket, but the handlers are detached and the reference
		// dropped in either case.
		if (Listener.State == WebSocketState.Open)
		{
		  Listener.Close();
		}
		Listener.Opened -= InjectSocket_Opened;
		Listener.Error -= InjectSocket_Error;
		Listener.MessageSent -= InjectSocket_MessageSent;
		Listener.MessageReceived -= InjectSocket_MessageReceived;
		Listener.Closed -= InjectSocket_Closed;
		Listener = null;
	  }
	  // OnStopped is raised here even when the socket was no longer open.
	  RaiseOnStopped();
	}

	private void InjectSocket_MessageSent(Object sender, MessageEventArgs e)
	{
	  try
	  {
		RaiseOnMessageSent(e);
	  }
	  catch {}
	}
	
	private void InjectSocket_MessageReceived(Object sender, MessageEventArgs e)
	{
	  try
	  {
		// Subscribers to OnMessageReceived see every message first. Their errors are swallowed so
		// that notification parsing still runs.
		RaiseOnMessageReceived(e);
	  }
	  catch {}
	  if (e.Kind == MessageKind.Notification)
	  {
	    try
	    {
	      // A message that fails to parse is dropped without any event, so OnNotification fires
	      // only for messages that convert.
	      var notification = Notification.FromJsonMessage(e.Message);
		  RaiseOnNotification(new NotificationEventArgs(new ReadOnlyNotification(notification)));
		}
	    catch {}
	  }
	}

	private void InjectSocket_Opened(Object sender, EventArgs e)
	{
	  try
	  {
		// The subscriber id is sent only after the socket opens. OnStarted fires only if this call
		// does not throw; otherwise OnException is raised.
		Listener.Connect(_Subscriber.Id.ToString());
		RaiseOnStarted();
	  }
	  catch (Exception ex)
	  {
		RaiseOnException(new ExceptionEventArgs(ex));
	  }
	}

	private void InjectSocket_Error(Object sender, ObteTo.Gdm.WebSockets.ErrorEventArgs e)
	{
	  RaiseOnException(new ExceptionEventArgs(e.Exception));
	}
	
	private void InjectSocket_Closed(Object sender, ClosedEventArgs e)
	{
	  RaiseOnStopped();
	}

	#region event OnNotification

	/// <summary>
	/// The list is created on first subscription. Adding the same handler twice makes it run twice,
	/// and removing it drops one occurrence.
	/// </summary>
	private List<NotificationEventHandler> e_OnNotification;
	public event NotificationEventHandler OnNotification
	{
	  add
	  {
		(e_OnNotification ?? (e_OnNotification = new List<NotificationEventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnNotification)?.Remove(value);
	  }
	}

	protected internal void RaiseOnNotification(Object sender, NotificationEventArgs e)
	{
	  (e_OnNotification)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	/// <summary>
	/// Off the synchronizing object's thread, this method invokes itself there and waits. On that
	/// thread InvokeRequired is false, so the two-argument overload runs the handlers. Any
	/// exception from marshaling or handlers is swallowed. The other single-argument raise methods
	/// below follow the same pattern.
	/// </summary>
	protected internal void RaiseOnNotification(NotificationEventArgs e)
	{
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action<NotificationEventArgs>(RaiseOnNotification), new Object[] { e });
		}
		else
		{
		  RaiseOnNotification(this, e);
		}
	  }
	  catch {}
	}

	#endregion

	#region event OnMessageReceived

	private List<MessageReceivedEventHandler> e_OnMessageReceived;
	[CLSCompliant(false)]
	public event MessageReceivedEventHandler OnMessageReceived
	{
	  add
	  {
		(e_OnMessageReceived ?? (e_OnMessageReceived = new List<MessageReceivedEventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnMessageReceived)?.Remove(value);
	  }
	}

	[CLSCompliant(false)]
	protected internal void RaiseOnMessageReceived(Object sender, MessageEventArgs e)
	{
	  (e_OnMessageReceived)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	[CLSCompliant(false)]
	protected internal void RaiseOnMessageReceived(MessageEventArgs e)
	{
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action<MessageEventArgs>(RaiseOnMessageReceived), new Object[] { e });
		}
		else
		{
		  RaiseOnMessageReceived(this, e);
		}
	  }
	  catch {}
	}

	#endregion

	#region event OnMessageSent

	private List<MessageReceivedEventHandler> e_OnMessageSent;
	[CLSCompliant(false)]
	public event MessageReceivedEventHandler OnMessageSent
	{
	  add
	  {
		(e_OnMessageSent ?? (e_OnMessageSent = new List<MessageReceivedEventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnMessageSent)?.Remove(value);
	  }
	}

	[CLSCompliant(false)]
	protected internal void RaiseOnMessageSent(Object sender, MessageEventArgs e)
	{
	  (e_OnMessageSent)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	[CLSCompliant(false)]
	protected internal void RaiseOnMessageSent(MessageEventArgs e)
	{
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action<MessageEventArgs>(RaiseOnMessageSent), new Object[] { e });
		}
		else
		{
		  RaiseOnMessageSent(this, e);
		}
	  }
	  catch {}
	}

	#endregion

	#region event OnException

	private List<ExceptionEventHandler> e_OnException;
	public event ExceptionEventHandler OnException
	{
	  add
	  {
		(e_OnException ?? (e_OnException = new List<ExceptionEventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnException)?.Remove(value);
	  }
	}

	protected internal void RaiseOnException(Object sender, ExceptionEventArgs e)
	{
	  (e_OnException)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	protected internal void RaiseOnException(ExceptionEventArgs e)
	{
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action<ExceptionEventArgs>(RaiseOnException), new Object[] { e });
		}
		else
		{
		  RaiseOnException(this, e);
		}
	  }
	  catch {}
	}

	#endregion

	#region event OnStarted
    
	private List<EventHandler> e_OnStarted;
	public event EventHandler OnStarted
	{
	  add
	  {
		(e_OnStarted ?? (e_OnStarted = new List<EventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnStarted)?.Remove(value);
	  }
	}
    
	protected internal void RaiseOnStarted(Object sender, EventArgs e)
	{
	  (e_OnStarted)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	protected internal void RaiseOnStarted()
	{
	  // This is set before marshaling, so Started reads true even if a handler throws or the
	  // invoke fails.
	  _Started = true;
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action(RaiseOnStarted));
		}
		else
		{
		  RaiseOnStarted(this, EventArgs.Empty);
		}
	  }
	  catch {}
	}

	#endregion

	#region event OnStopped

	private List<EventHandler> e_OnStopped;
	public event EventHandler OnStopped
	{
	  add
	  {
		(e_OnStopped ?? (e_OnStopped = new List<EventHandler>())).Add(value);
	  }
	  remove
	  {
		(e_OnStopped)?.Remove(value);
	  }
	}

	protected internal void RaiseOnStopped(Object sender, EventArgs e)
	{
	  (e_OnStopped)?.ForEach(h => { h?.Invoke(sender, e); });
	}

	protected internal void RaiseOnStopped()
	{
	  // This is cleared before marshaling, so Started reads false as soon as a close or Stop is
	  // seen.
	  _Started = false;
	  try
	  {
		if (InvokeRequired)
		{
		  Invoke(new Action(RaiseOnStopped));
		}
		else
		{
		  RaiseOnStopped(this, EventArgs.Empty);
		}
	  }
	  catch {}
	}

	#endregion

	#region ISynchronizeInvoke implementation

	public IAsyncResult BeginInvoke(Delegate method)
	{
	  return BeginInvoke(method, null);
	}

	public IAsyncResult BeginInvoke(Delegate method, Object[] args)
	{
	  return _SynchronizingObject.BeginInvoke(method, args);
	}

	public Object EndInvoke(IAsyncResult result)
	{
	  return _SynchronizingObject.EndInvoke(result);
	}

	public Object Invoke(Delegate method)
	{
	  return Invoke(method, null);
	}

	public Object Invoke(Delegate method, Object[] args)
	{
	  return _SynchronizingObject.Invoke(method, args);
	}

	public Boolean InvokeRequired
	{
	  get
	  {
		// With no synchronizing object this returns false, so the raise methods then run handlers
		// on the calling thread.
		return _SynchronizingObject != null && _SynchronizingObject.InvokeRequired;
	  }
	}

	public ISynchronizeInvoke SynchronizingObject
	{
	  get
	  {
		return _SynchronizingObject;
	  }
	}

	#endregion

	public Boolean Started
	{
      get
      {
        return _Started;
      }
	}
    
	public Subscriber Subscriber
	{
	  get
	  {
		return _Subscriber;
	  }
	}

	public String ProxyServer
	{
	  get
	  {
		return _ProxyServer;
	  }
	  set
	  {
		_ProxyServer = value;
	  }
	}
	
	public Int32 ProxyPort
	{
	  get
	  {
		return _ProxyPort;
	  }
	  set
	  {
		_ProxyPort = value;
	  }
	}

	public NotificationListener(String url, Subscriber subscriber, ISynchronizeInvoke synchronizingObject)
	{
	  _Url = url;
	  _Subscriber = subscriber;
	  _SynchronizingObject = synchronizingObject;
	  _Initialized = _Url != null && _Subscriber != null && _SynchronizingObject != null;
	}
  }
}
