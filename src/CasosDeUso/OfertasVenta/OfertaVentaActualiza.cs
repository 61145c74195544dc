/*
 * Applies a list of JSON patch operations to one revision of a sales offer and returns that offer
 * as stored afterwards. Inside a single unit-of-work call it first asks the offers repository
 * whether the revision exists and may be modified. It then patches the revision, reads its record
 * back and copies that record into the returned offer model. Any verification result other than Ok
 * ends in an exception, so the update and read-back run only for an allowed revision.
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

/// <summary>
/// The attribute pairs the class with IOfertaVentaActualiza and the Scoped lifetime.
/// </summary>
[CasoDeUso(typeof(IOfertaVentaActualiza), ServiceLifetime.Scoped)]
public class OfertaVentaActualiza : IOfertaVentaActualiza
{
    private readonly IRepositorioDeOfertasVenta repositorio;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public OfertaVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio, UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        usuario = p_usuario;
    }
    /// <summary>
    /// Ejecuta returns whatever the lambda returns, so the offer built in the Ok branch is the
    /// result; every other branch throws instead of returning.
    /// </summary>
    public IOfertaVentaActualiza.Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod,string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // The check is made for the given revision number with modify permission requested;
            // NoExiste and NoPermitido throw, and any other value reaches the default branch.
            VerificacionOferta verifica =
                repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod ,p_n_ofe, p_n_revision, Permite.Modificar);
            
            switch (verifica)
            {
                case VerificacionOferta.NoExiste:
                    // The revision is passed as argument {0} and the offer number as {1}.
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaDameLista.NoExiste,
                        p_n_revision, p_n_ofe));
                case VerificacionOferta.Ok:
                    
                    repositorio.ActualizaOferta(p_empgrupo_cod,p_emp_cod,p_ggofetip_cod,p_n_ofe,p_n_revision,p_peticion);
                    
                    // The record is read after the patch, inside the same unit-of-work call, so
                    // the returned values are the stored ones rather than those sent in
                    // p_peticion.
                    var oferta = repositorio.DameFichaOferta(p_empgrupo_cod,p_emp_cod,p_ggofetip_cod,p_n_ofe,p_n_revision);
                    
                    var ggofetip_cod = oferta.Ggofetip_cod;
                    var ggofetip_des = oferta.Ggofetip_des;
                    var n_ofe = oferta.N_ofe;
                    var n_revision = oferta.N_revision;
                    var ggclipr_cod = oferta.Ggclipr_cod;
                    var ggclipr_nom = oferta.Ggclipr_nom;
                    var Gvagente_cod = oferta.Gvagente_cod;
                    var gvagente_nom = oferta.Gvagente_nom;
                    var f_ofe = oferta.F_ofe;
                    var ggestado_cod = oferta.Ggestado_cod;
                    var ggestado_des = oferta.Ggestado_des;
                    var rsocial_cod = oferta.Rsocial_cod;
                    var rsocial_nom = oferta.Rsocial_nom;
                    var v_monedas_cod = oferta.Monedas_cod;
                    var v_monedas_des = oferta.Monedas_des;
                    var importe_lineas = oferta.Importe_lineas;
                    var importe_dto  = oferta.Importe_dto;
                    var importe_total  = oferta.Importe_total;
                    var v_hist_sn  = oferta.Hist_sn;
                    string su_ref_ofe = oferta.Su_ref_ofe;
                    string clasifCli1 = oferta.ClasifCli1;
                    string clasifCli2 = oferta.ClasifCli2;
                    string clasifCli3 = oferta.ClasifCli3;
                    string comentario = oferta.Comentario;
                    string monedas_iso = oferta.Monedas_iso;

                    Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag portpag;
                    
                    // Maps the stored Portpag text onto the enum. The match is exact and
                    // case-sensitive, so any other text, including null, throws
                    // NotSupportedException.
                    switch (oferta.Portpag)
                    {
                        case "DEBIDOS":
                            portpag = Abstracciones.B2B.CasosDeUso.OfertasVenta.
                                IOfertaVentaActualiza.Oferta.OfertaPortPag.DEBIDOS;
                            break; 
                        case "PAGADOS":
                            portpag = Abstracciones.B2B.CasosDeUso.OfertasVenta.
                                IOfertaVentaActualiza.Oferta.OfertaPortPag.PAGADOS;
                            break; 
                        case "CARGADOS":
                            portpag = Abstracciones.B2B.CasosDeUso.OfertasVenta.
                                IOfertaVentaActualiza.Oferta.OfertaPortPag.CARGADOS;
                            break; 
                        case "SIN-DETERMINAR":
                            portpag = Abstracciones.B2B.CasosDeUso.OfertasVenta.
                                IOfertaVentaActualiza.Oferta.OfertaPortPag.SINDETERMINAR;
                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    // Three positions between clasifCli3 and comentario are passed as null instead
                    // of being filled from the record.
                    return new Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta(ggofetip_cod,ggofetip_des,n_ofe,n_revision, ggclipr_cod, 
                        ggclipr_nom, Gvagente_cod, gvagente_nom, f_ofe, ggestado_cod, ggestado_des, rsocial_cod, rsocial_nom,
                        v_monedas_cod, v_monedas_des, importe_lineas, importe_dto, importe_total,v_hist_sn, su_ref_ofe, 
                        clasifCli1, clasifCli2, clasifCli3, null, 
                        null, null, comentario, monedas_iso, portpag);
                case (VerificacionOferta.NoPermitido):
                    // Here the offer number is argument {0} and the revision is {1}, the reverse
                    // of the NoExiste message.
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaDameLista.NoPermitido, p_n_ofe,
                        p_n_revision));
                default:
                    throw new NotSupportedException();

            }
        });

    }
}
