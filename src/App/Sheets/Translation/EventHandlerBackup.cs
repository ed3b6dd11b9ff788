using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace App.Sheets.Translation
{
	/// <summary>
	/// A restorer for event handlers for a Control.
	/// </summary>
	public class EventHandlerBackup
	{
		/// <summary>
		/// The Control that has the event handlers.
		/// </summary>
		readonly Control control;

		/// <summary>
		/// A cached EventHandlerList for the Control.
		/// </summary>
		readonly EventHandlerList eventHandlerList;

		/// <summary>
		/// The head field of the EventHandlerList.
		/// </summary>
		readonly FieldInfo headField;

		/// <summary>
		/// A dictionary of event handler objects, with their respective Delegates.
		/// </summary>
		Dictionary<object, Delegate[]> storedHandlers;

		/// <summary>
		/// The event handler list used by this control.
		/// </summary>
		readonly PropertyInfo eventsProperty;

		/// <summary>
		/// The type of the EventHandlerList.
		/// </summary>
		readonly Type eventHandlerListType;

		/// <summary>
		/// The type of the control.
		/// </summary>
		readonly Type controlType;

		/// <summary>
		/// Initializes the EventHandlerBackup class with a Control.
		/// </summary>
		/// <param name="control">
		/// The Control that has event handlers.
		/// </param>
		public EventHandlerBackup(Control control)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control", "cannot be null");
			}

			this.control = control;
			controlType = this.control.GetType();
			// Events is the protected EventHandlerList of Component. Because it is protected, a
			// NonPublic lookup on the runtime type still finds it.
			eventsProperty = controlType.GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
			eventHandlerList = (EventHandlerList)eventsProperty.GetValue(this.control, null);
			eventHandlerListType = eventHandlerList.GetType();
			// Different runtimes name the private list head either "head" or "_head", so both
			// names are tried. The entry fields below are found the same way.
			headField = eventHandlerListType.GetField("head", BindingFlags.NonPublic | BindingFlags.Instance) ?? eventHandlerListType.GetField("_head", BindingFlags.NonPublic | BindingFlags.Instance);
		}

		/// <summary>
		/// Stores the event handlers in a dictionary.
		/// </summary>
		void StoreHandlers()
		{
			storedHandlers = new Dictionary<object, Delegate[]>();
			object head = headField.GetValue(eventHandlerList);
			if (head != null)
			{
				Type itemType = head.GetType();
				FieldInfo handlerField = itemType.GetField("handler", BindingFlags.NonPublic | BindingFlags.Instance) ?? itemType.GetField("_handler", BindingFlags.NonPublic | BindingFlags.Instance);
				FieldInfo keyField = itemType.GetField("key", BindingFlags.NonPublic | BindingFlags.Instance) ?? itemType.GetField("_key", BindingFlags.NonPublic | BindingFlags.Instance);
				FieldInfo nextField = itemType.GetField("next", BindingFlags.NonPublic | BindingFlags.Instance) ?? itemType.GetField("_next", BindingFlags.NonPublic | BindingFlags.Instance);

				// The list is a singly linked chain of entries, one per event key. This walk
				// recurses once per entry.
				StoreHandlers(head, handlerField, keyField, nextField);
			}
		}

		/// <summary>
		/// Gets all the event handler delegates from the specified event handler item.
		/// </summary>
		/// <param name="item">
		/// The event handler item.
		/// </param>
		/// <param name="handler">
		/// The event handler field.
		/// </param>
		/// <param name="key">
		/// The key field.
		/// </param>
		/// <param name="next">
		/// The next event handler field.
		/// </param>
		void StoreHandlers(object item, FieldInfo handler, FieldInfo key, FieldInfo next)
		{
			if (item == null)
			{
				return;
			}
			Delegate del = (Delegate)handler.GetValue(item);
			// An entry whose handlers were all removed stays in the chain with a null handler. It
			// is skipped, but the walk continues.
			if (del == null)
			{
				StoreHandlers(next.GetValue(item), handler, key, next);
				return;
			}
			//some sort of value is actually added here, so we need to deal with it
			object keyItem = key.GetValue(item);

			object nextValue = next.GetValue(item);

			Delegate[] handlers = del.GetInvocationList();
			if (handlers != null && handlers.Length > 0)
			{
				// AddHandler merges handlers that share a key into one entry, so each key appears
				// once and Add does not meet a duplicate.
				storedHandlers.Add(keyItem, handlers);
			}

			if (nextValue != null)
			{
				StoreHandlers(nextValue, handler, key, next);
			}
		}
		/// <summary>
		/// Restores the EventHandlerList to a Control/Component.
		/// </summary>
		public void ReattachHandlers()
		{
			if (storedHandlers == null)
			{
				// DetachHandlers must run first; each backup can be reattached only once.
				throw new ApplicationException("List is not stored");
			}
			foreach (KeyValuePair<object, Delegate[]> pair in storedHandlers)
			{
				object key = pair.Key;
				Delegate[] handler = pair.Value;
				for (int i = 0; i < handler.Length; i++)
				{
					// Adding in invocation order rebuilds each multicast delegate in its original
					// order.
					eventHandlerList.AddHandler(key, handler[i]);
                }
			}
			// Clearing the backup lets DetachHandlers run again.
			storedHandlers = null;
		}

		/// <summary>
		/// Backs up the EventHandlerList to a dictionary and removes all the event handlers.
		/// </summary>
		public void DetachHandlers()
		{
			// A second detach would store an empty list over the real backup, and the handlers
			// could not be restored.
			if (storedHandlers != null)
			{
				throw new ApplicationException("List already stored");
			}
			StoreHandlers();

			foreach (KeyValuePair<object, Delegate[]> pair in storedHandlers)
			{
				object key = pair.Key;
				Delegate[] handler = pair.Value;
				// Each removal takes out the last matching occurrence. Working from the end
				// removes repeated subscriptions of the same handler one by one.
				for (int i = handler.Length - 1; i >= 0; i--)
				{
					eventHandlerList.RemoveHandler(key, handler[i]);
				}
			}
		}
	}
}
