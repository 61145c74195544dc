/*
 * Response model for a use-case Condicion. The static AModeloDeRespuesta copies its nine fields
 * into a new instance and returns null for a null input. The Extensiones class of this namespace
 * calls it for each element.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;

//**********************************************
//     Módulo/Controlador/Rsociales/Dame lista
//**********************************************
[DataContract(Name = "CondicionesRsocialDameListaOkCondicion")]
public class CondicionesRsocialDameListaOkCondicion
{
    /// <summary>
    /// Required only takes effect where DataAnnotations validation runs; the constructor stores
    /// whatever it is given, including null.
    /// </summary>
    [Required]
    public string Cod { get; init; }

    public string? Descrip { get; init; }

    public string? Fpago_cod { get; init; }

    public string? Fpago_des { get; init; }

    /// <summary>
    /// Range(1,30) is inclusive and a null value passes it. Like Required, it is not checked by the
    /// constructor, so a 31 from the use case is kept as is.
    /// </summary>
    [Range(1,30)]
    public int? Diapag1 { get; init; }

    [Range(1,30)]
    public int? Diapag2 { get; init; }

    [Range(1,30)]
    public int? Diapag3 { get; init; }

    [Range(1,30)]
    public int? Diapag4 { get; init; }

    public string? Fin_mes_sn { get; init; }

    public CondicionesRsocialDameListaOkCondicion(string p_cod, string? p_descrip, string? p_fpago_cod, string? p_fpago_des, int? p_diapag1, int? p_diapag2, int? p_diapag3, int? p_diapag4, string? p_fin_mes_sn)
    {
        this.Cod = p_cod;
        this.Descrip = p_descrip;
        this.Fpago_cod = p_fpago_cod;
        this.Fpago_des = p_fpago_des;
        this.Diapag1 = p_diapag1;
        this.Diapag2 = p_diapag2;
        this.Diapag3 = p_diapag3;
        this.Diapag4 = p_diapag4;
        this.Fin_mes_sn = p_fin_mes_sn;
    }

    /// <summary>
    /// Copies each field with no conversion; a null source gives a null result rather than an
    /// exception.
    /// </summary>
    public static CondicionesRsocialDameListaOkCondicion? AModeloDeRespuesta(ICondicionesRsocialDameLista.Condicion? p_valor)
    {
        if(p_valor is not null)
        {
            return new CondicionesRsocialDameListaOkCondicion(p_valor.Cod, p_valor.Descrip, p_valor.Fpago_cod, p_valor.Fpago_des, p_valor.Diapag1, p_valor.Diapag2, p_valor.Diapag3, p_valor.Diapag4, p_valor.Fin_mes_sn);
        }

        return default;
    }

    /// <summary>
    /// Gives the same result as AModeloDeRespuesta under a second name.
    /// </summary>
    public static CondicionesRsocialDameListaOkCondicion? DeModeloDeCasoDeUso(ICondicionesRsocialDameLista.Condicion? p_valor) => AModeloDeRespuesta(p_valor);
}
