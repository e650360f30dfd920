using System;
using System.Collections.Generic;
using UnityEngine;

public class Messenger : MonoBehaviour
{
    public static Messenger instance;
    public void Subscribe(string channel, Action<Message> handler) => throw null;
    public void Unsubscribe(string channel, Action<Message> handler) => throw null;
    public void Publish(string channel, Message message) => throw null;
}

public class Message
{
    public object sender;
    public string message;
    public Message(object sender, string message) => throw null;
}
