/*
 * Exposes index creation as a scoped use case with no state of its own: Ejecuta simply forwards
 * the call to the injected IGeneradorIndices.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Buscador
{
    [CasoDeUso(typeof(IBuscadorVentaCrea), ServiceLifetime.Scoped)]
    public class BuscadorVentaCrea : IBuscadorVentaCrea
    {
        private readonly IGeneradorIndices generadorIndices;

        public BuscadorVentaCrea(IGeneradorIndices p_generadorIndices)
        {
            this.generadorIndices = p_generadorIndices;
        }

        public void Ejecuta()
        {
            // No user check or unit of work wraps this call, so any exception from CrearIndice
            // reaches the caller as thrown.
            generadorIndices.CrearIndice();
        }
    }
}
