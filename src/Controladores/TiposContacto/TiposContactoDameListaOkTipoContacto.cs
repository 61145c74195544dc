/*
 * Response model carrying one contact type's Contacto value. AModeloDeRespuesta builds it from the
 * use-case TipoContacto, and DeModeloDeCasoDeUso is a second name for the same mapping.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposContacto;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto;

//**********************************************
//     Módulo/Controlador/Tipos de contacto/Dame lista
//**********************************************
[DataContract(Name = "TiposContactoDameListaOkTipoContacto")]
public class TiposContactoDameListaOkTipoContacto
{
    /// <summary>
    /// The constructor does not enforce Required; it stores a null Contacto as given.
    /// </summary>
    [Required]
    public string Contacto { get; init; }

    public TiposContactoDameListaOkTipoContacto(string p_contacto)
    {
        this.Contacto = p_contacto;
    }

    /// <summary>
    /// Returns null for a null input instead of throwing.
    /// </summary>
    public static TiposContactoDameListaOkTipoContacto? AModeloDeRespuesta(ITiposContactoDameLista.TipoContacto? p_valor)
    {
        if(p_valor is not null)
        {
            return new TiposContactoDameListaOkTipoContacto(p_valor.Contacto);
        }

        return default;
    }

    public static TiposContactoDameListaOkTipoContacto? DeModeloDeCasoDeUso(ITiposContactoDameLista.TipoContacto? p_valor) => AModeloDeRespuesta(p_valor);
}
