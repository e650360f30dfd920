using System;
using System.Collections.Generic;
using UnityEngine;

public class Messenger : MonoBehaviour
{
    public static Messenger instance;

    private Dictionary<string, List<Action<Message>>> _channels = new Dictionary<string, List<Action<Message>>>();

    private void Awake()
    {
        instance = this;
    }

    public void Subscribe(string channel, Action<Message> handler)
    {
        if (!_channels.TryGetValue(channel, out List<Action<Message>> handlers))
        {
            handlers = new List<Action<Message>>();
            _channels[channel] = handlers;
        }
        handlers.Add(handler);
    }

    public void Unsubscribe(string channel, Action<Message> handler)
    {
        if (_channels.TryGetValue(channel, out List<Action<Message>> handlers))
        {
            handlers.Remove(handler);
        }
    }

    public void Publish(string channel, Message message)
    {
        if (_channels.TryGetValue(channel, out List<Action<Message>> handlers))
        {
            // A copy: a handler may unsubscribe while being called.
            foreach (Action<Message> handler in handlers.ToArray())
            {
                handler(message);
            }
        }
    }
}

public class Message
{
    public object sender;
    public string message;

    public Message(object sender, string message)
    {
        this.sender = sender;
        this.message = message;
    }
}
