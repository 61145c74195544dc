using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Yo;

/// <summary>Respuesta de petición correcta a <see cref="YoController.AccionYoDameFicha"/>.</summary>
public abstract class YoDameFichaOkYo
{
  /// <summary>Identificador Hash.</summary>
  public string Id { get; }

  /// <summary>Email.</summary>
  public string Email { get; }

  /// <summary>Tipo de usuario.</summary>
  public string Tip_user { get; }

  /// <summary>Nombre del usuario.</summary>
  public string Nombre { get; }

  /// <summary>Código de grupo de empresas.</summary>
  public string Empgrupo_cod { get; }

  /// <summary>Nombre de grupo de empresas.</summary>
  public string Empgrupo_nom { get; }

  /// <summary>Código de empresa.</summary>
  public string Emp_cod { get; }

  /// <summary>Nombre de la empresa.</summary>
  public string Emp_nom { get; }

  /// <summary>Código del idioma.</summary>
  public string Idiomas_cod { get; }

  /// <summary>Descripción del idioma.</summary>
  public string Idiomas_des { get; }

  /// <summary>Idioma (en ISO 639-3 o ISO 639-1 según disponibilidad).</summary>
  public string Idioma { get; }

  /// <summary>Protege el constructor de clase de derivados.</summary>
  protected YoDameFichaOkYo() {}
}

/// <summary>
/// Respuesta de petición correcta a <see cref="YoController.AccionYoDameFicha"/> cuando el usuario
/// es un administrador.
/// </summary>
[DataContract(Name = "YoDameFichaOkYoAdministrador")]
public class YoDameFichaOkYoAdministrador : YoDameFichaOkYo
{
  /// <summary>Identificador Hash.</summary>
  new public string Id { get; init; }

  /// <summary>Email.</summary>
  new public string Email { get; init; }

  /// <summary>Tipo de usuario.</summary>
  new public string Tip_user { get; init; }

  /// <summary>Identificador de instancia de usuario.</summary>
  public string Xxx_cod { get; init; }

  /// <summary>Nombre del usuario.</summary>
  new public string Nombre { get; init; }

  /// <summary>Código de grupo de empresas.</summary>
  new public string Empgrupo_cod { get; init; }

  /// <summary>Nombre de grupo de empresas.</summary>
  new public string Empgrupo_nom { get; init; }

  /// <summary>Código de empresa.</summary>
  new public string Emp_cod { get; init; }

  /// <summary>Nombre de la empresa.</summary>
  new public string Emp_nom { get; init; }

  /// <summary>Código del idioma.</summary>
  new public string Idiomas_cod { get; init; }

  /// <summary>Descripción del idioma.</summary>
  new public string Idiomas_des { get; init; }

  /// <summary>Idioma (en ISO 639-3 o ISO 639-1 según disponibilidad).</summary>
  new public string Idioma { get; init; }

  /// <summary>Constructor requerido por apigen.</summary>
  [Obsolete("Utiliza el construtor con argumentos.")]
  public YoDameFichaOkYoAdministrador() {}

  /// <summary>Inicializa los campos.</summary>
  public YoDameFichaOkYoAdministrador(
      string p_id, string p_email, string p_nombre, string p_empgrupo_cod, string p_empgrupo_nom,
      string p_emp_cod, string p_emp_nom, string p_idiomas_cod, string p_idiomas_des, string p_idioma,
      string p_tip_user, string p_xxx_cod)
  {
    // These properties hide the base ones with new, so serializing the derived type writes these
    // values. The base properties have no setter and are never assigned, so they stay null. The
    // argument order puts tip_user and xxx_cod last, unlike YoActualizaOkYo.
    Id = p_id;
    Email = p_email;
    Nombre = p_nombre;
    Empgrupo_cod = p_empgrupo_cod;
    Empgrupo_nom = p_empgrupo_nom;
    Emp_cod = p_emp_cod;
    Emp_nom = p_emp_nom;
    Idiomas_cod = p_idiomas_cod;
    Idiomas_des = p_idiomas_des;
    Idioma = p_idioma;
    Tip_user = p_tip_user;
    // Here Xxx_cod is a string, while the agent/client model uses int? for the same field.
    Xxx_cod = p_xxx_cod;
  }

  /// <summary>Crea un <see cref="YoDameFichaOkYoAdministrador"/> a partir del caso de uso.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoDameFicha"/>. A null si el parámetro es null.
  /// </returns>
  public static YoDameFichaOkYoAdministrador DeModeloDeCasoDeUso(
    IYoDameFicha.YoAdministrador p_valor) =>
      p_valor != null
        ? new YoDameFichaOkYoAdministrador(
          p_valor.Id.Hash,
          p_valor.Email.ToString(),
          p_valor.Nombre,
          p_valor.Empgrupo_cod,
          p_valor.Empgrupo_nom,
          p_valor.Emp_cod,
          p_valor.Emp_nom,
          p_valor.Idiomas_cod,
          p_valor.Idiomas_des,
          p_valor.Idioma,
          p_valor.Tip_user,
          p_valor.Xxx_cod)
        : null;
}

/// <summary>
/// Respuesta de la petición <see cref="YoController.AccionYoDameFicha"/> cuando el usuario es un agente o un cliente.
/// </summary>
[DataContract(Name = "YoDameFichaOkYoAgenteOCliente")]
public class YoDameFichaOkYoAgenteOCliente : YoDameFichaOkYo
{
  /// <summary>Identificador Hash.</summary>
  new public string Id { get; init; }

  /// <summary>Email.</summary>
  new public string Email { get; init; }

  /// <summary>Tipo de usuario.</summary>
  new public string Tip_user { get; init; }

  /// <summary>Identificador de instancia del usuario.</summary>
  public int? Xxx_cod { get; init; }

  /// <summary>Nombre del usuario.</summary>
  new public string Nombre { get; init; }

  /// <summary>Código de grupo de empresas.</summary>
  new public string Empgrupo_cod { get; init; }

  /// <summary>Nombre de grupo de empresas.</summary>
  new public string Empgrupo_nom { get; init; }

  /// <summary>Código de empresa.</summary>
  new public string Emp_cod { get; init; }

  /// <summary>Nombre de la empresa.</summary>
  new public string Emp_nom { get; init; }

  /// <summary>Código del idioma.</summary>
  new public string Idiomas_cod { get; init; }

  /// <summary>Descripción del idioma.</summary>
  new public string Idiomas_des { get; init; }

  /// <summary>Idioma (en ISO 639-3 o ISO 639-1 según disponibilidad).</summary>
  new public string Idioma { get; init; }

  /// <summary>Constructor requerido por apigen.</summary>
  [Obsolete("Utiliza el construtor con argumentos.")]
  public YoDameFichaOkYoAgenteOCliente() {}

  /// <summary>Inicializa los campos.</summary>
  public YoDameFichaOkYoAgenteOCliente(
      string p_id, string p_email, string p_nombre, string p_empgrupo_cod, string p_empgrupo_nom,
      string p_emp_cod, string p_emp_nom, string p_idiomas_cod, string p_idiomas_des, string p_idioma,
      string p_tip_user, int? p_xxx_cod)
  {
    // This constructor has the same hiding as the administrador model, so only the new properties
    // carry data. The argument order matches the administrador constructor, so both profiles are
    // built with the same positions.
    Id = p_id;
    Email = p_email;
    Nombre = p_nombre;
    Empgrupo_cod = p_empgrupo_cod;
    Empgrupo_nom = p_empgrupo_nom;
    Emp_cod = p_emp_cod;
    Emp_nom = p_emp_nom;
    Idiomas_cod = p_idiomas_cod;
    Idiomas_des = p_idiomas_des;
    Idioma = p_idioma;
    Tip_user = p_tip_user;
    // Xxx_cod is int? here and may be null, so the JSON field can be absent or null for agents and
    // clients.
    Xxx_cod = p_xxx_cod;
  }

  /// <summary>Crea un <see cref="YoDameFichaOkYoAgenteOCliente"/> a partir del caso de uso.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="YoController.AccionYoDameFicha"/>. A null si el parámetro es null.
  /// </returns>
  public static YoDameFichaOkYoAgenteOCliente DeModeloDeCasoDeUso(IYoDameFicha.YoAgenteOCliente p_valor) =>
        p_valor != null
          ? new YoDameFichaOkYoAgenteOCliente(
            p_valor.Id.Hash,
            p_valor.Email.ToString(),
            p_valor.Nombre,
            p_valor.Empgrupo_cod,
            p_valor.Empgrupo_nom,
            p_valor.Emp_cod,
            p_valor.Emp_nom,
            p_valor.Idiomas_cod,
            p_valor.Idiomas_des,
            p_valor.Idioma,
            p_valor.Tip_user,
            p_valor.Xxx_cod)
          : null;
}
