/*
 * Fluent helpers that change a UriBuilder in place and return the same instance so calls can
 * chain, as API does with AppendPath.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace ObsaRa.Infrastructure
{
	public static class UriBuilderExtensions
	{
		public static UriBuilder AppendParameter(this UriBuilder uriBuilder, string name, object paramValue)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (paramValue == null) throw new ArgumentNullException("paramValue");
			var paramString = $"{name}={paramValue}";
			if (string.IsNullOrEmpty(uriBuilder.Query))
			{
				uriBuilder.Query = paramString;
			}
			else
			{
				// The Query getter returns a leading '?'. Removing it before joining with '&'
				// stops the setter from producing '??', so ?a=1 plus b=2 becomes a=1&b=2.
				uriBuilder.Query = uriBuilder.Query.Replace("?", "") + "&" + paramString;
			}
			return uriBuilder;
		}
		public static UriBuilder AppendPath(this UriBuilder uriBuilder, string pathName)
		{
			if (pathName == null) throw new ArgumentNullException("pathName");
			// Slashes inside the new segment are stripped, and a separator is added only when the
			// current path lacks a trailing one, so /api/crm/view plus v_clientescrm gives
			// /api/crm/view/v_clientescrm.
			var pathNameToAppend = pathName.Replace("/", string.Empty);
			if (uriBuilder.Path is null)
			{
				uriBuilder.Path = pathName;
			}
			else
			{
				uriBuilder.Path = uriBuilder.Path + (uriBuilder.Path.EndsWith("/") ? string.Empty : "/") + pathNameToAppend;
			}
			return uriBuilder;
		}
	}
}
