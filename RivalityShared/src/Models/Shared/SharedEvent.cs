/*
 * An event carrying a request method, an endpoint path and an arbitrary payload.
 */
using System;
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
  public class SharedEvent
  {
    public Guid Id;
    public long Time;

    public RequestMethod Method;
    public string Endpoint;

    public object Data;

    public string[] GetEndpointList()
    {
      // Drops the first character, then splits on "/" and keeps empty parts, so "/a//b" gives a,
      // an empty part, and b. An empty Endpoint throws.
      return Endpoint.Substring(1).Split(new[] {"/"}, StringSplitOptions.None);
    }

    public override string ToString()
    {
      return Method + " " + Endpoint + "\n" + Data;
    }
  }
}
