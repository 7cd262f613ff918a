/*
 * Pairs a string key with a ServiceTarget and a value Type; assignment copies fields.
 */
using System;

internal struct ServiceBinding
{
	public string Key;
	public ServiceTarget Target;
	public Type ValueType;
}
