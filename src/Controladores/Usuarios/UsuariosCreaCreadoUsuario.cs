/*
 * Turns the use-case result of creating a user into a response object, in either an administrator
 * shape or an agent-or-client shape. Each concrete class redeclares the common fields with new and
 * init so they carry values, and adds Xxx_cod, a string for administrators and a nullable int for
 * agents or clients. The static DeModeloDeCasoDeUso on each class is the entry point: it maps one
 * use-case object field by field and returns the result typed as the abstract base.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Usuarios;

#region UsuariosCreaCreadoUsuario

/// <summary>
/// Datos del usuario creado
/// </summary>
public abstract class UsuariosCreaCreadoUsuario
{
    /// <summary>
    /// These are get-only properties and the base has no constructor, so nothing here gives them a
    /// value. The subclass properties hide them with new and have their own storage, so a read
    /// through a UsuariosCreaCreadoUsuario reference reaches these, not the subclass values.
    /// </summary>
    public string Id { get; }
    public string Email { get; }
    public string Tip_user { get; }
    public string Nombre { get; }
    public string Empgrupo_cod { get; }
    public string Empgrupo_nom { get; }
    public string Emp_cod { get; }
    public string Emp_nom { get; }
    public string Idiomas_cod { get; }
    public string Idiomas_des { get; }
    public string Idioma { get; }
}

/// <summary>
/// Datos del usuario administrador creado
/// </summary>
[DataContract(Name = "UsuariosCreaCreadoUsuarioAdministrador")]
public class UsuariosCreaCreadoUsuarioAdministrador : UsuariosCreaCreadoUsuario
{
    #region Propiedades

    public new string Id { get; init; }
    public new string Email { get; init; }
    public new string Tip_user { get; init; }
    /// <summary>
    /// Exists only on the subclasses, with a different type in each: string here and int? on the
    /// agent-or-client class.
    /// </summary>
    public string Xxx_cod { get; init; }
    public new string Nombre { get; init; }
    public new string Empgrupo_cod { get; init; }
    public new string Empgrupo_nom { get; init; }
    public new string Emp_cod { get; init; }
    public new string Emp_nom { get; init; }
    public new string Idiomas_cod { get; init; }
    public new string Idiomas_des { get; init; }
    public new string Idioma { get; init; }

	#endregion

	#region Constructor

	/// <summary>
	/// Leaves every property null. The Obsolete mark makes compiled uses raise a warning that
	/// points to the constructor with arguments.
	/// </summary>
	[Obsolete("Utiliza el construtor con argumentos.")]
	public UsuariosCreaCreadoUsuarioAdministrador() {}

    /// <summary>
    /// The parameters are not in property order, since tip_user and xxx_cod come last. The factory
    /// below passes named arguments, so only positional callers must follow this order.
    /// </summary>
    public UsuariosCreaCreadoUsuarioAdministrador(
        string p_id,
        string p_email,
        string p_nombre,
        string p_empgrupo_cod,
        string p_empgrupo_nom,
        string p_emp_cod,
        string p_emp_nom,
        string p_idiomas_cod,
        string p_idiomas_des,
        string p_idioma,
        string p_tip_user,
        string p_xxx_cod
    ) {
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
        Xxx_cod = p_xxx_cod;
    }

	#endregion

	#region Métodos estáticos

	/// <summary>
	/// Returns the abstract base type, so callers that need Xxx_cod or the subclass fields have to
	/// work with the runtime type.
	/// </summary>
	public static UsuariosCreaCreadoUsuario DeModeloDeCasoDeUso(
        Abstracciones.B2B.CasosDeUso.Usuarios.IUsuariosCrea.UsuarioAdministrador p_valor
    ) {
        // A null use-case object yields a null result instead of an exception.
        if (p_valor != null) {
            // The id sent out is the Hash of the use-case Id, not the Id itself, and the email is
            // its ToString text. The other fields are copied as they are.
            return new UsuariosCreaCreadoUsuarioAdministrador(
                p_id: p_valor.Id.Hash,
                p_email: p_valor.Email.ToString(),
                p_nombre: p_valor.Nombre,
                p_empgrupo_cod: p_valor.Empgrupo_cod,
                p_empgrupo_nom: p_valor.Empgrupo_nom,
                p_emp_cod: p_valor.Emp_cod,
                p_emp_nom: p_valor.Emp_nom,
                p_idiomas_cod: p_valor.Idiomas_cod,
                p_idiomas_des: p_valor.Idiomas_des,
                p_idioma: p_valor.Idioma,
                p_tip_user: p_valor.Tip_user,
                p_xxx_cod: p_valor.Xxx_cod
            );
        }

        return null;
    }

	#endregion
}

/// <summary>
/// Datos del agente o cliente creado
/// </summary>
[DataContract(Name = "UsuariosCreaCreadoUsuarioAgenteOCliente")]
public class UsuariosCreaCreadoUsuarioAgenteOCliente : UsuariosCreaCreadoUsuario
{
    #region Propiedades

    public new string Id { get; init; }
    public new string Email { get; init; }
    public new string Tip_user { get; init; }
    public int? Xxx_cod { get; init; }
    public new string Nombre { get; init; }
    public new string Empgrupo_cod { get; init; }
    public new string Empgrupo_nom { get; init; }
    public new string Emp_cod { get; init; }
    public new string Emp_nom { get; init; }
    public new string Idiomas_cod { get; init; }
    public new string Idiomas_des { get; init; }
    public new string Idioma { get; init; }

	#endregion

	#region Constructor

	[Obsolete("Utiliza el construtor con argumentos.")]
	public UsuariosCreaCreadoUsuarioAgenteOCliente() {}

    public UsuariosCreaCreadoUsuarioAgenteOCliente(
        string p_id,
        string p_email,
        string p_nombre,
        string p_empgrupo_cod,
        string p_empgrupo_nom,
        string p_emp_cod,
        string p_emp_nom,
        string p_idiomas_cod,
        string p_idiomas_des,
        string p_idioma,
        string p_tip_user,
        int? p_xxx_cod
    ) {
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
        Xxx_cod = p_xxx_cod;
    }

    #endregion

    #region Métodos estáticos

    /// <summary>
    /// Same mapping as the administrator version, except that Xxx_cod is passed on as a nullable
    /// int.
    /// </summary>
    public static UsuariosCreaCreadoUsuario DeModeloDeCasoDeUso(
        Abstracciones.B2B.CasosDeUso.Usuarios.IUsuariosCrea.UsuarioAgenteOCliente p_valor
    ) {
        if (p_valor != null) {
            return new UsuariosCreaCreadoUsuarioAgenteOCliente(
                p_id: p_valor.Id.Hash,
                p_email: p_valor.Email.ToString(),
                p_nombre: p_valor.Nombre,
                p_empgrupo_cod: p_valor.Empgrupo_cod,
                p_empgrupo_nom: p_valor.Empgrupo_nom,
                p_emp_cod: p_valor.Emp_cod,
                p_emp_nom: p_valor.Emp_nom,
                p_idiomas_cod: p_valor.Idiomas_cod,
                p_idiomas_des: p_valor.Idiomas_des,
                p_idioma: p_valor.Idioma,
                p_tip_user: p_valor.Tip_user,
                p_xxx_cod: p_valor.Xxx_cod
            );
        }

        return null;
    }

    #endregion
}

#endregion
