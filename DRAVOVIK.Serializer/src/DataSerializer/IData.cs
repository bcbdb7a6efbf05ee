/*
 * Exchanges an object's data as requested types and lists the types it knows.
 */
using System;

namespace DRAVOVIK.Serializer.DataSerializer
{
    public interface IData
	{
		object getData(Type typ);
        bool setData(object Data);

        Type[] KnownDataTypes { get; }
	}
}
