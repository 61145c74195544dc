/*
 * Produces the response model for one entry of the Rsocial contact list by copying code, name,
 * phone and email unchanged. A null use-case contact maps to null, and DeModeloDeCasoDeUso only
 * forwards to AModeloDeRespuesta.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using AModeloDeRespuesta=Dalrazo.Api.Modulo.B2B.Controladores.Rsociales.ContactosRsocialDameListaOkContacto;
using IContactosRsocialDameListaContacto=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales.IContactosRsocialDameLista.Contacto;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

[DataContract(Name="ContactosRsocialDameListaOkContacto")]
public class ContactosRsocialDameListaOkContacto
{
  /// <summary>
  /// Marked [Required], yet nothing here rejects a null, so a missing code in the source row
  /// reaches the response as null.
  /// </summary>
  [Required]
  public string Contactip_cod { get; init; }

  [Required]
  public string Nombre { get; init; }

  public string Telefono { get; init; }

  public string Email { get; init; }

  public ContactosRsocialDameListaOkContacto
  (string p_contactip_cod,
   string p_nombre,
   string p_telefono,
   string p_email)
  {
    Contactip_cod=p_contactip_cod;
    Nombre=p_nombre;
    Telefono=p_telefono;
    Email=p_email;
  }

  public static AModeloDeRespuesta AModeloDeRespuesta(IContactosRsocialDameListaContacto p_valor)
  {
    return
      p_valor==null
        ? null
        : new AModeloDeRespuesta
          (p_valor.Contactip_cod,
           p_valor.Nombre,
           p_valor.Telefono,
           p_valor.Email);
  }

  public static AModeloDeRespuesta DeModeloDeCasoDeUso(IContactosRsocialDameListaContacto p_valor)
  {
    return
      AModeloDeRespuesta(p_valor);
  }
}
