using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Usuarios;

/// <summary>Respuesta de petición correcta a <see cref="UsuariosController.AccionUsuariosActualiza"/>.</summary>
public abstract class UsuariosActualizaOkUsuario
{
  /// <summary>Identificador Hash.</summary>
  public string Id { get; init; }

  /// <summary>Email.</summary>
  public string Email { get; init; }

  /// <summary>Tipo de usuario.</summary>
  public string Tip_user { get; init; }

  /// <summary>Nombre del usuario.</summary>
  public string Nombre { get; init; }

  /// <summary>Código de grupo de empresas.</summary>
  public string Empgrupo_cod { get; init; }

  /// <summary>Nombre de grupo de empresas.</summary>
  public string Empgrupo_nom { get; init; }

  /// <summary>Código de empresa.</summary>
  public string Emp_cod { get; init; }

  /// <summary>Nombre de la empresa.</summary>
  public string Emp_nom { get; init; }

  /// <summary>Código del idioma.</summary>
  public string Idiomas_cod { get; init; }

  /// <summary>Descripción del idioma.</summary>
  public string Idiomas_des { get; init; }

  /// <summary>Idioma (en ISO 639-3 o ISO 639-1 según disponibilidad).</summary>
  public string Idioma { get; init; }

  /// <summary>Protege el constructor de clase de derivados.</summary>
  protected UsuariosActualizaOkUsuario() {}
}

/// <summary>
/// Respuesta de petición correcta a <see cref="UsuariosController.AccionUsuariosActualiza"/> cuando
/// el usuario a actualizar es un administrador.
/// </summary>
[DataContract(Name = "UsuariosActualizaOkUsuarioAdministrador")]
public class UsuariosActualizaOkUsuarioAdministrador : UsuariosActualizaOkUsuario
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
  public UsuariosActualizaOkUsuarioAdministrador() {}

  /// <summary>Inicializa los campos.</summary>
  public UsuariosActualizaOkUsuarioAdministrador(
      string p_id, string p_email, string p_tip_user, string p_xxx_cod, string p_nombre,
      string p_empgrupo_cod, string p_empgrupo_nom, string p_emp_cod, string p_emp_nom,
      string p_idiomas_cod, string p_idiomas_des, string p_idioma)
  {
    // These properties hide the base class ones with new. The base properties are never assigned
    // here, so they stay null on this object. Only the derived values are filled and written when
    // the object is serialized as its own type.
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
    // This constructor puts tip_user and xxx_cod right after email, while the agent/client
    // constructor in this file takes them last. Both are called positionally, so a swap of the two
    // string arguments compiles without error.
    Idioma = p_idioma;
  }

  /// <summary>
  /// Crea un <see cref="UsuariosActualizaOkUsuarioAdministrador"/> a partir de un
  /// <see cref="IUsuariosActualiza.UsuarioAdministrador" />.
  /// </summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosController.AccionUsuariosActualiza"/>.
  /// A null si el parámetro es null.
  /// </returns>
  public static UsuariosActualizaOkUsuario DeModeloDeCasoDeUso(
    IUsuariosActualiza.UsuarioAdministrador p_valor) =>
      p_valor != null
          ? new UsuariosActualizaOkUsuarioAdministrador(
            p_valor.Id.Hash,
            p_valor.Email.ToString(),
            p_valor.Tip_user,
            p_valor.Xxx_cod,
            p_valor.Nombre,
            p_valor.Empgrupo_cod,
            p_valor.Empgrupo_nom,
            p_valor.Emp_cod,
            p_valor.Emp_nom,
            p_valor.Idiomas_cod,
            p_valor.Idiomas_des,
            p_valor.Idioma)
          : null;
}

/// <summary>
/// Respuesta de petición correcta a <see cref="UsuariosController.AccionUsuariosActualiza"/> cuando
/// el usuario a actualizar es un agente o un cliente.
/// </summary>
[DataContract(Name = "UsuariosActualizaOkUsuarioAgenteOCliente")]
public class UsuariosActualizaOkUsuarioAgenteOCliente : UsuariosActualizaOkUsuario
{
  /// <summary>Identificador Hash.</summary>
  new public string Id { get; init; }

  /// <summary>Email.</summary>
  new public string Email { get; init; }

  /// <summary>Tipo de usuario.</summary>
  new public string Tip_user { get; init; }

  /// <summary>Identificador de instancia de usuario.</summary>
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
  public UsuariosActualizaOkUsuarioAgenteOCliente() {}

  /// <summary>Inicializa los campos.</summary>
  public UsuariosActualizaOkUsuarioAgenteOCliente(
      string p_id, string p_email, string p_nombre, string p_empgrupo_cod, string p_empgrupo_nom,
      string p_emp_cod, string p_emp_nom, string p_idiomas_cod, string p_idiomas_des, string p_idioma,
      string p_tip_user, int? p_xxx_cod)
  {
    // Same hiding as the administrador model: the base properties stay null and only these derived
    // ones carry data. Xxx_cod is int? here but string in the administrador model, so the JSON
    // field type depends on the profile.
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
    // Xxx_cod may be null for agents and clients. DeModeloDeCasoDeUso of this class returns the
    // concrete type, while the administrador variant returns the abstract base.
    Xxx_cod = p_xxx_cod;
  }

  /// <summary>
  /// Crea un <see cref="UsuariosActualizaOkUsuarioAgenteOCliente"/> a partir de un
  /// <see cref="IUsuariosActualiza.UsuarioAgenteOCliente" />.
  /// </summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosController.AccionUsuariosActualiza"/>.
  /// A null si el parámetro es null.
  /// </returns>
  public static UsuariosActualizaOkUsuarioAgenteOCliente DeModeloDeCasoDeUso(
    IUsuariosActualiza.UsuarioAgenteOCliente p_valor) =>
        p_valor != null
          ? new UsuariosActualizaOkUsuarioAgenteOCliente(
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
