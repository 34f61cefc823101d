// Stand-in for the DSS subscription manager service (Microsoft.Dss.Services.SubscriptionManager),
// written from the project's callers: it keeps subscribers with their optional query filters and
// hands each notification to the node, which delivers it to the subscriber's notification port.
using System;
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Services.SubscriptionManager
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html";
	}

	[DataContract]
	public class QueryType
	{
		public string[] Values;
		public QueryType() { }
		public QueryType(params string[] values) { Values = values; }
	}

	[DataContract]
	public class InsertSubscriptionMessage : SubscribeRequestType
	{
		public QueryType[] QueryList;
		public InsertSubscriptionMessage() { }
		public InsertSubscriptionMessage(SubscribeRequestType request)
		{
			request.CopyTo(this);
		}
		public InsertSubscriptionMessage(string subscriber, int expiration, int notificationCount)
		{
			Subscriber = subscriber;
			Expiration = expiration;
			NotificationCount = notificationCount;
		}
	}

	public class InsertSubscription : Insert<InsertSubscriptionMessage, PortSet<SubscribeResponseType, Fault>>
	{
		public InsertSubscription() { }
		public InsertSubscription(InsertSubscriptionMessage body) : base(body) { }
		public InsertSubscription(InsertSubscriptionMessage body, PortSet<SubscribeResponseType, Fault> responsePort) : base(body, responsePort) { }
	}

	[DataContract]
	public class DeleteSubscriptionMessage
	{
		public string Subscriber;
		public DeleteSubscriptionMessage() { }
		public DeleteSubscriptionMessage(string subscriber) { Subscriber = subscriber; }
	}

	public class DeleteSubscription : Delete<DeleteSubscriptionMessage, PortSet<DefaultDeleteResponseType, Fault>>
	{
		public DeleteSubscription() { }
		public DeleteSubscription(DeleteSubscriptionMessage body) : base(body) { }
	}

	/// <summary>A notification: a body sent with an action to all matching subscribers, or to one.</summary>
	public class Submit
	{
		public object Body;
		public string Action;
		public string[] Filter;
		public string Subscriber;
		/// <summary>The class name of the operation to deliver, when sent with SendNotification.</summary>
		public string OperationName;
		public PortSet<DefaultSubmitResponseType, Fault> ResponsePort = new PortSet<DefaultSubmitResponseType, Fault>();

		public Submit(object body, string action) : this(body, action, null) { }
		public Submit(object body, string action, string[] filter)
		{
			Body = body;
			Action = action;
			Filter = filter;
		}
		public Submit(string subscriber, string action, object body) : this(subscriber, action, body, null) { }
		public Submit(string subscriber, string action, object body, string[] filter) : this(body, action, filter)
		{
			Subscriber = subscriber;
		}
	}

	public class SubscriptionManagerPort : PortSet<InsertSubscription, DeleteSubscription, Submit> { }

	/// <summary>The subscription manager service, as partners name its contract.</summary>
	public static class SubscriptionManagerService
	{
		public sealed class Contract
		{
			public const string Identifier = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier;
		}
	}

	/// <summary>The subscription manager behind one SubscriptionManagerPort.</summary>
	public class SubscriptionManager
	{
		readonly Microsoft.Dss.Hosting.DssNode _node;
		readonly List<InsertSubscriptionMessage> _subscribers = new List<InsertSubscriptionMessage>();

		public SubscriptionManager(Microsoft.Dss.Hosting.DssNode node, SubscriptionManagerPort port, DispatcherQueue queue)
		{
			_node = node;
			Arbiter.Activate(queue, Arbiter.Interleave(
				new TeardownReceiverGroup(),
				new ExclusiveReceiverGroup(
					Arbiter.Receive<InsertSubscription>(true, port, OnInsert),
					Arbiter.Receive<DeleteSubscription>(true, port, OnDelete),
					Arbiter.Receive<Submit>(true, port, OnSubmit)),
				new ConcurrentReceiverGroup()));
		}

		void OnInsert(InsertSubscription insert)
		{
			if (insert.Body == null || string.IsNullOrEmpty(insert.Body.Subscriber))
			{
				insert.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.OperationFailed, "No subscriber"));
				return;
			}
			_subscribers.RemoveAll(delegate(InsertSubscriptionMessage m) { return m.Subscriber == insert.Body.Subscriber; });
			// Expiration and NotificationCount are stored with the subscription but never checked
			// here, so in this stub a subscription does not lapse after a time or a number of
			// notifications, unlike the DSS subscription manager, which applies both.
			_subscribers.Add(insert.Body);
			insert.ResponsePort.Post(new SubscribeResponseType(insert.Body.Subscriber));
		}

		void OnDelete(DeleteSubscription delete)
		{
			_subscribers.RemoveAll(delegate(InsertSubscriptionMessage m) { return m.Subscriber == delete.Body.Subscriber; });
			delete.ResponsePort.Post(DefaultDeleteResponseType.Instance);
		}

		void OnSubmit(Submit submit)
		{
			foreach (InsertSubscriptionMessage s in _subscribers.ToArray())
			{
				if (submit.Subscriber != null ? submit.Subscriber == s.Subscriber : Matches(s, submit.Filter))
				{
					if (!_node.Notify(s.Subscriber, submit.Action, submit.OperationName, submit.Body))
					{
						_subscribers.Remove(s);
					}
				}
			}
			submit.ResponsePort.Post(DefaultSubmitResponseType.Instance);
		}

		/// <summary>A subscriber without queries takes every notification; one with queries only those whose filter names one of its values.</summary>
		static bool Matches(InsertSubscriptionMessage s, string[] filter)
		{
			if (s.QueryList == null || s.QueryList.Length == 0)
			{
				return true;
			}
			if (filter == null)
			{
				return false;
			}
			foreach (QueryType q in s.QueryList)
			{
				if (q != null && q.Values != null)
				{
					foreach (string v in q.Values)
					{
						if (Array.IndexOf(filter, v) >= 0)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}
}
