using System;
using System.Text.Json.Nodes;
using GallaTor.Config;
using Microsoft.Extensions.Configuration;

namespace GallaTor.Domain.Administration.DTOs;

/// <summary>
/// Dto utilisé pour retourné la configuration courante du host.
/// </summary>
public sealed class CurrentConfigResponse
{
	public CurrentConfigResponse(IConfiguration config)
	{
		// A null result from ToJson is turned into an exception, so CurrentConfiguration is never
		// null after construction.
		this.CurrentConfiguration = config.ToJson()
			 ?? throw new InvalidOperationException(CB_Domain_Administration_DTOs.CurrentConfigReponse_LoadConfigFailed);
	}


	public JsonNode CurrentConfiguration { get; init; }
}
