/*
 * Maps one address row from the Rsocial address-list use case into the thirteen-field model sent
 * by the direcciones endpoint. The static converter copies every field one to one and turns a null
 * row into null, and DeModeloDeCasoDeUso forwards to it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using AModeloDeRespuesta=Dalrazo.Api.Modulo.B2B.Controladores.Rsociales.DireccionesRsocialDameListaOkDireccion;
using IDireccionesRsocialDameListaDireccion=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales.IDireccionesRsocialDameLista.Direccion;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

[DataContract(Name="DireccionesRsocialDameListaOkDireccion")]
public class DireccionesRsocialDameListaOkDireccion
{
  /// <summary>
  /// Only this code is marked [Required]; nothing stops the other twelve fields from being null in
  /// the response.
  /// </summary>
  [Required]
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

  public string Telefax { get; init; }

  /// <summary>
  /// Parameters are positional and all strings, so this order must match the argument order in
  /// AModeloDeRespuesta; a swap still compiles but puts, say, the postal code into Dir.
  /// </summary>
  public DireccionesRsocialDameListaOkDireccion
  (string p_rsocdir_cod,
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
   string p_email,
   string p_telefax)
  {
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
    Telefax=p_telefax;
  }

  /// <summary>
  /// Each field is read once from the source and stored as is, with no trimming, defaults or
  /// lookups, so a missing Poblac_nom stays null.
  /// </summary>
  public static AModeloDeRespuesta AModeloDeRespuesta(IDireccionesRsocialDameListaDireccion p_valor)
  {
    return
      p_valor==null
        ? null
        : new AModeloDeRespuesta
          (p_valor.Rsocdir_cod,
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
           p_valor.Email,
           p_valor.Telefax);
  }

  public static AModeloDeRespuesta DeModeloDeCasoDeUso(IDireccionesRsocialDameListaDireccion p_valor)
  {
    return
      AModeloDeRespuesta(p_valor);
  }
}
