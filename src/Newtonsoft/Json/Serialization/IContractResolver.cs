/*
 * Maps a type to the contract that tells the serializer how to handle it.
 */
using System;
using System.Xml.Serialization;

namespace Newtonsoft.Json.Serialization
{
	public interface IContractResolver
	{
		JsonContract ResolveContract(Type type);
	}
}
