using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Yo;

/// <summary>Respuesta de petición correcta a <see cref="YoController.AccionYoActualiza"/>.</summary>
[DataContract(Name = "YoActualizaOkYo")]
public class YoActualizaOkYo
{
  /// <summary>Identificador Hash.</summary>
  public string Id { get; init; }

  /// <summary>Email.</summary>
  [Required] [EmailAddress] public string Email { get; init; }

  /// <summary>Tipo de usuario.</summary>
  [Required] public string Tip_user { get; init; }

  /// <summary>Identificador de instancia de usuario.</summary>
  [Required] public int? Xxx_cod { get; init; }

  /// <summary>Nombre del usuario.</summary>
  public string Nombre { get; init; }

  /// <summary>Código de grupo de empresas.</summary>
  [Required] public string Empgrupo_cod { get; init; }

  /// <summary>Nombre de grupo de empresas.</summary>
  public string Empgrupo_nom { get; init; }

  /// <summary>Código de empresa.</summary>
  [Required] public string Emp_cod { get; init; }

  /// <summary>Nombre de la empresa.</summary>
  public string Emp_nom { get; init; }

  /// <summary>Código del idioma.</summary>
  [Required] public string Idiomas_cod { get; init; }

  /// <summary>Descripción del idioma.</summary>
  public string Idiomas_des { get; init; }

  /// <summary>Idioma (en ISO 639-3 o ISO 639-1 según disponibilidad).</summary>
  [Required] public string Idioma { get; init; }

  /// <summary>Inicializa los campos.</summary>
  public YoActualizaOkYo(
      string p_id, string p_email, string p_tip_user, int? p_xxx_cod, string p_nombre,
      string p_empgrupo_cod, string p_empgrupo_nom, string p_emp_cod, string p_emp_nom,
      string p_idiomas_cod, string p_idiomas_des, string p_idioma)
  {
    // The positional order puts tip_user and xxx_cod right after email, while the YoDameFicha
    // models take them last. Callers pass all arguments by position, so the two orders must not be
    // mixed up.
    Id = p_id;
    Email = p_email;
    Tip_user = p_tip_user;
    Xxx_cod = p_xxx_cod;
    Nombre = p_nombre;
    Empgrupo_cod = p_empgrupo_cod;
    Empgrupo_nom = p_empgrupo_nom;
    Emp_cod = p_emp_cod;
    Emp_nom = p_emp_nom;
    Idiomas_cod = p_idiomas_cod;
    Idiomas_des = p_idiomas_des;
    Idioma = p_idioma;
  }

  /// <summary>Crea un <see cref="YoActualizaOkYo"/> a partir de un <see cref="IYoActualiza.Yo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoActualiza"/>. A null si el parámetro es null.
  /// </returns>
  public static YoActualizaOkYo AModeloDeRespuesta(IYoActualiza.Yo p_valor)
  {
    // Id is sent as its Hash and Email as its string form. A null input returns null instead of
    // throwing; otherwise Id and Email are dereferenced.
    return p_valor != null
      ? new YoActualizaOkYo(
          p_valor.Id.Hash, p_valor.Email.ToString(), p_valor.Tip_user, p_valor.Xxx_cod,
          p_valor.Nombre, p_valor.Empgrupo_cod, p_valor.Empgrupo_nom, p_valor.Emp_cod,
          p_valor.Emp_nom, p_valor.Idiomas_cod, p_valor.Idiomas_des, p_valor.Idioma)
      : null;
  }

  /// <summary>Crea un <see cref="YoActualizaOkYo"/> a partir de un <see cref="IYoActualiza.Yo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoActualiza"/>. A null si el parámetro es null.
  /// </returns>
  public static YoActualizaOkYo DeModeloDeCasoDeUso(IYoActualiza.Yo p_valor) =>
      AModeloDeRespuesta(p_valor);
}

/// <summary>Métodos de extensión para convertir a los modelos que se van a devolver.</summary>
public static class Extensiones
{
  /// <summary>Transforma el tipo indicado a un <see cref="YoActualizaOkYo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoActualiza"/>. A null si el parámetro es null.
  /// </returns>
  public static YoActualizaOkYo AModeloDeRespuesta(this IYoActualiza.Yo p_valor) =>
      YoActualizaOkYo.AModeloDeRespuesta(p_valor);

  /// <summary>Transforma el tipo indicado a un <see cref="YoActualizaOkYo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoActualiza"/>. A null si el parámetro es null.
  /// </returns>
  public static YoActualizaOkYo ModeloDeRespuesta(this IYoActualiza.Yo p_valor) =>
    YoActualizaOkYo.AModeloDeRespuesta(p_valor);
}
