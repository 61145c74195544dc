/*
 * Deletes a sales offer, identified by company group, company, offer type and number, once the
 * repository confirms that it exists and may be modified. The check and the delete run inside one
 * unit-of-work call, and the delete happens only on an Ok result.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Emails.Servicios;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeOfertasVenta;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(IOfertaVentaBorra), ServiceLifetime.Scoped)]
public class OfertaVentaBorra : IOfertaVentaBorra
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public OfertaVentaBorra(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }
    
    public void Ejecuta(string p_empgrupo_cod, string p_emp_cod,string p_ggofetip_cod, int p_n_ofe)
    {
        unidadDeTrabajo.Ejecuta(() =>
        {
            // Unlike the update use case, this check takes no revision number, so it applies to
            // the offer as a whole.
            VerificacionOferta verifica =
                repositorio.VerificaOferta(p_empgrupo_cod,p_emp_cod, p_ggofetip_cod ,p_n_ofe, Permite.Modificar);
            
            switch (verifica)
            {
                case VerificacionOferta.NoExiste:
                    // A missing or forbidden offer throws with a message formatted only with the
                    // offer number. An unexpected result throws NotSupportedException, so
                    // BorraOferta is never called in these cases.
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.OfertaVentaBorra.NoExiste, p_n_ofe));
                case VerificacionOferta.Ok:
                    repositorio.BorraOferta(p_empgrupo_cod,p_emp_cod,p_ggofetip_cod ,p_n_ofe);
                    break;
                case (VerificacionOferta.NoPermitido):
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.OfertaVentaBorra.NoPermitido, p_n_ofe));
                default:
                    throw new NotSupportedException();

            }
        });
        
        
    }
}
