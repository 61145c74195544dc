/*
 * Each rebuild pass opens its own DI scope, takes every index from IProveedorBuscador and calls
 * Indexar on them in turn. The background loop and direct callers of CrearIndice run this same
 * pass. In the loop, a failed pass is logged and the service keeps running.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Inyecciones.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

/// <summary>
/// Background service that rebuilds every search index the provider holds at start and then every
/// IndicesBusquedas:Periodicidad; CrearIndice rebuilds them on request.
/// </summary>
[Servicio(typeof(IGeneradorIndices), ServiceLifetime.Singleton)]
public class GeneradorIndices : BackgroundService, IGeneradorIndices
{
    private readonly IServiceScopeFactory fabricaDeAmbitos;
    private readonly OpcionesBuscador opciones;
    private readonly ILogger<GeneradorIndices> log;

    public GeneradorIndices(IServiceScopeFactory p_fabricaDeAmbitos, IOptions<OpcionesBuscador> p_opciones, ILogger<GeneradorIndices> p_log)
    {
        fabricaDeAmbitos = p_fabricaDeAmbitos;
        opciones = p_opciones.Value;
        log = p_log;
    }

    public void CrearIndice()
    {
        // A fresh scope per pass lets this singleton use IProveedorBuscador whatever lifetime that
        // service is registered with; disposing the scope releases what the pass resolved.
        using var ambito = fabricaDeAmbitos.CreateScope();
        var indices = ambito.ServiceProvider.GetRequiredService<IProveedorBuscador>().DameIndices();
        // Indexes are rebuilt one after another; if one throws, the rest of that pass are skipped
        // and the exception reaches the caller.
        foreach (var indice in indices)
        {
            indice.Indexar();
        }
        log.LogInformation("Índices de búsqueda regenerados: {Indices}", indices.Length);
    }

    protected override async Task ExecuteAsync(CancellationToken p_cancelacion)
    {
        // Yields before the first pass, so host startup is not held up by a rebuild running
        // synchronously inside ExecuteAsync.
        await Task.Yield();
        while (!p_cancelacion.IsCancellationRequested)
        {
            try
            {
                CrearIndice();
            }
            catch (Exception v_excepcion)
            {
                log.LogError(v_excepcion, "No se pudieron regenerar los índices de búsqueda");
            }
            // A zero or negative period means exactly one pass at start, then the service ends.
            if (opciones.Periodicidad <= TimeSpan.Zero)
            {
                return;
            }
            // ContinueWith swallows the cancellation of Delay, so a stop request ends the loop at
            // the while check instead of throwing.
            await Task.Delay(opciones.Periodicidad, p_cancelacion).ContinueWith(_ => { });
        }
    }
}
