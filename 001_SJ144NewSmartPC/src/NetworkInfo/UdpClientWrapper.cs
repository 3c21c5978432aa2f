/*
 * UdpClientWrapper derives from UdpClient and redeclares Connect, Close, Dispose, Send, Receive
 * and Active as virtual members that forward to the base class, so a subclass can replace them.
 * UdpClientTestWrapper is such a subclass: connect, close and dispose do nothing, and Send and
 * Receive throw the configured exception if one is set, otherwise returning sendReturn or
 * recvReturn. Active reports isActive. These members hide UdpClient's rather than override them,
 * so they run only through a UdpClientWrapper-typed reference.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace NetworkInfo
{
  public class UdpClientTestWrapper : UdpClientWrapper
  {
    public Exception? sendException { get; set; }
    public Exception? recvException { get; set; }
    public int sendReturn { get; set; } = 0;
    public byte[] recvReturn;
    public bool isActive { get; set; }
    public UdpClientTestWrapper() : base()
    {
      sendReturn = 0;
      recvReturn = Array.Empty<byte>();
      isActive = false;
    }
    public override void Connect(string hostname, int port) { }
    public override void Close() { }
    public override void Dispose() { }
    public override int Send(byte[] dgram, int bytes)
    {
      if (sendException != null)
      {
        throw sendException;
      }
      return sendReturn;
    }
    public override byte[] Receive(ref IPEndPoint remoteEP)
    {
      if (recvException != null)
      {
        throw recvException;
      }
      return recvReturn;
    }
    public override bool Active()
    {
      return isActive;
    }
  }
  public class UdpClientWrapper : UdpClient
  {
    public UdpClientWrapper() : base() { }

    public virtual void Connect(string hostname, int port)
    {
      base.Connect(hostname, port);
    }

    public virtual void Close()
    {
      base.Close();
    }

    public virtual void Dispose()
    {
      base.Dispose();
    }

    public virtual int Send(byte[] dgram, int bytes)
    {
      return base.Send(dgram, bytes);
    }

    public virtual byte[] Receive(ref IPEndPoint remoteEP)
    {
      return base.Receive(ref remoteEP);
    }
    public virtual bool Active()
    {
      return base.Active;
    }
  }
}
