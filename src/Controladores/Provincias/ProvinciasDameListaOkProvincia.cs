/*
 * Turns each province row from the list use case into the model returned by the provinces
 * endpoint. The static AModeloDeRespuesta copies the four code and name fields, and the
 * Extensiones methods let callers write row.ModeloDeRespuesta(), which is how ProvinciasController
 * maps each row inside its Select.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using AModeloDeRespuesta=Dalrazo.Api.Modulo.B2B.Controladores.Provincias.ProvinciasDameListaOkProvincia;
using IProvinciasDameListaProvincia=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Provincias.IProvinciasDameLista.Provincia;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Provincias;

[DataContract(Name="ProvinciasDameListaOkProvincia")]
public class ProvinciasDameListaOkProvincia
{
  [Required]
  public string Paises_cod { get; init; }

  public string Paises_nom { get; init; }

  [Required]
  public string Provi_cod { get; init; }

  public string Provi_nom { get; init; }

  public ProvinciasDameListaOkProvincia
  (string p_paises_cod,
   string p_paises_nom,
   string p_provi_cod,
   string p_provi_nom)
  {
    Paises_cod=p_paises_cod;
    Paises_nom=p_paises_nom;
    Provi_cod=p_provi_cod;
    Provi_nom=p_provi_nom;
  }

  /// <summary>
  /// Null in gives null out; otherwise the fields pass through as they are, so a row with
  /// Paises_cod "P1" and no Paises_nom yields a response with a null Paises_nom.
  /// </summary>
  public static AModeloDeRespuesta AModeloDeRespuesta(IProvinciasDameListaProvincia p_valor)
  {
    return
      p_valor==null
        ? null
        : new AModeloDeRespuesta
          (p_valor.Paises_cod,
           p_valor.Paises_nom,
           p_valor.Provi_cod,
           p_valor.Provi_nom);
  }

  public static AModeloDeRespuesta DeModeloDeCasoDeUso(IProvinciasDameListaProvincia p_valor)
  {
    return
      AModeloDeRespuesta(p_valor);
  }
}

public static class Extensiones
{
  public static AModeloDeRespuesta AModeloDeRespuesta(this IProvinciasDameListaProvincia p_valor)
  {
    return ProvinciasDameListaOkProvincia.AModeloDeRespuesta(p_valor);
  }

  /// <summary>
  /// As an extension method this can be called on a null row, and it then returns null instead of
  /// throwing.
  /// </summary>
  public static AModeloDeRespuesta ModeloDeRespuesta(this IProvinciasDameListaProvincia p_valor)
  {
    return ProvinciasDameListaOkProvincia.AModeloDeRespuesta(p_valor);
  }
}
