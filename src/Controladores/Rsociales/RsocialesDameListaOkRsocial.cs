/*
 * Maps one row from the Rsocial list use case into the sixteen-field element type of the GET
 * /rsociales response. It carries the Rsocial code, name, Nombre_registro and Web, plus one
 * address block with Rsocdir, Dir, Cod_postal, Poblac, Provi and Paises codes and names, phone and
 * email. Conversion is a straight field copy that maps a null row to a null response, and
 * DeModeloDeCasoDeUso is an alias for it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using AModeloDeRespuesta=Dalrazo.Api.Modulo.B2B.Controladores.Rsociales.RsocialesDameListaOkRsocial;
using IRsocialesDameListaRsocial=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales.IRsocialesDameLista.Rsocial;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

[DataContract(Name="RsocialesDameListaOkRsocial")]
public class RsocialesDameListaOkRsocial
{
  /// <summary>
  /// This is the only [Required] member; the init accessors mean none of these values change once
  /// the object has been created.
  /// </summary>
  [Required]
  public string Rsocial_cod { get; init; }

  public string Rsocial_nom { get; init; }

  public string Nombre_registro { get; init; }

  public string Web { get; init; }

  public string Rsocdir_cod { get; init; }

  public string Rsocdir_nom { get; init; }

  public string Dir { get; init; }

  public string Cod_postal { get; init; }

  public string Poblac_cod { get; init; }

  public string Poblac_nom { get; init; }

  public string Provi_cod { get; init; }

  public string Provi_nom { get; init; }

  public string Paises_cod { get; init; }

  public string Paises_nom { get; init; }

  public string Telefono { get; init; }

  public string Email { get; init; }

  /// <summary>
  /// Sixteen positional string parameters; keep this order in step with the call in
  /// AModeloDeRespuesta, since a swapped pair such as p_telefono and p_email still compiles and
  /// silently exchanges the two values.
  /// </summary>
  public RsocialesDameListaOkRsocial
  (string p_rsocial_cod,
   string p_rsocial_nom,
   string p_nombre_registro,
   string p_web,
   string p_rsocdir_cod,
   string p_rsocdir_nom,
   string p_dir,
   string p_cod_postal,
   string p_poblac_cod,
   string p_poblac_nom,
   string p_provi_cod,
   string p_provi_nom,
   string p_paises_cod,
   string p_paises_nom,
   string p_telefono,
   string p_email)
  {
    Rsocial_cod=p_rsocial_cod;
    Rsocial_nom=p_rsocial_nom;
    Nombre_registro=p_nombre_registro;
    Web=p_web;
    Rsocdir_cod=p_rsocdir_cod;
    Rsocdir_nom=p_rsocdir_nom;
    Dir=p_dir;
    Cod_postal=p_cod_postal;
    Poblac_cod=p_poblac_cod;
    Poblac_nom=p_poblac_nom;
    Provi_cod=p_provi_cod;
    Provi_nom=p_provi_nom;
    Paises_cod=p_paises_cod;
    Paises_nom=p_paises_nom;
    Telefono=p_telefono;
    Email=p_email;
   }

  /// <summary>
  /// Returns null for a null row, so callers mapping a list keep null entries as nulls; any other
  /// row is copied field for field, with no check that Rsocial_cod is present.
  /// </summary>
  public static AModeloDeRespuesta AModeloDeRespuesta(IRsocialesDameListaRsocial p_valor)
  {
    return
      p_valor==null
        ? null
        : new AModeloDeRespuesta
          (p_valor.Rsocial_cod,
           p_valor.Rsocial_nom,
           p_valor.Nombre_registro,
           p_valor.Web,
           p_valor.Rsocdir_cod,
           p_valor.Rsocdir_nom,
           p_valor.Dir,
           p_valor.Cod_postal,
           p_valor.Poblac_cod,
           p_valor.Poblac_nom,
           p_valor.Provi_cod,
           p_valor.Provi_nom,
           p_valor.Paises_cod,
           p_valor.Paises_nom,
           p_valor.Telefono,
           p_valor.Email);
  }

  public static AModeloDeRespuesta DeModeloDeCasoDeUso(IRsocialesDameListaRsocial p_valor)
  {
    return
      AModeloDeRespuesta(p_valor);
  }
}
