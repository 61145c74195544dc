/*
 * Turns a user taken from the use-case list result into a response item, as an administrator shape
 * or an agent-or-client shape. The abstract base names the shared lowercase fields. Each subclass
 * redeclares them with new and init and adds xxx_cod, a string for administrators and a nullable
 * int for agents or clients. Each subclass's static DeModeloDeCasoDeUso maps one use-case user
 * through the argument constructor.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Usuarios;

#region UsuariosDameListaOkUsuario

/// <summary>
/// Respuesta de la acción UsuariosDameLista
/// </summary>
/// <remarks>
/// Esta es una clase base para no tener que duplicar las propiedades en la subclase de resultado de la ejecución,
/// aunque se tenga que hacer en la subclase de impresión de la respuesta.
/// Debido a la técnica seguida para serializar los resultados, todos los campos de datos se tiene que declarar public,
/// si se hereda el campo hay que volver a declararlo en la clase derivada a la que queramos añadir el DataContract
/// </remarks>
public abstract class UsuariosDameListaOkUsuario
{
    /// <summary>
    /// These base properties are not assigned anywhere here. Each subclass constructor writes its
    /// own hiding property, so a read through a UsuariosDameListaOkUsuario reference yields null.
    /// </summary>
    public string id { get; init; }

    public string email { get; init; }

    public string tip_user { get; init; }

    public string nombre { get; init; }

    public string empgrupo_cod { get; init; }

    public string empgrupo_nom { get; init; }

    public string emp_cod { get; init; }

    public string emp_nom { get; init; }

    public string idiomas_cod { get; init; }

    public string idiomas_des { get; init; }

    public string idioma { get; init; }

}

/// <summary>
/// Datos del usuario administrador
/// </summary>
[DataContract(Name = "UsuariosDameListaOkUsuarioAdministrador")]
public class UsuariosDameListaOkUsuarioAdministrador : UsuariosDameListaOkUsuario
{
    public new string id { get; init; }

    public new string email { get; init; }

    public new string tip_user { get; init; }

    /// <summary>
    /// Appears only on the subclasses, as a string for administrators and as int? on the
    /// agent-or-client class.
    /// </summary>
    public string xxx_cod { get; init; }

    public new string nombre { get; init; }

    public new string empgrupo_cod { get; init; }

    public new string empgrupo_nom { get; init; }

    public new string emp_cod { get; init; }

    public new string emp_nom { get; init; }

    public new string idiomas_cod { get; init; }

    public new string idiomas_des { get; init; }

    public new string idioma { get; init; }

    #region Constructor

    /// <summary>
    /// Leaves every property null. The Obsolete mark makes compiled uses warn and point to the
    /// argument constructor.
    /// </summary>
    [Obsolete("Utiliza el construtor con argumentos.")]
    public UsuariosDameListaOkUsuarioAdministrador() {}

    /// <summary>
    /// Takes tip_user and xxx_cod after idioma, so positional callers must follow this order rather
    /// than the property order.
    /// </summary>
    public UsuariosDameListaOkUsuarioAdministrador(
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
        // Each this.x reaches the property redeclared in this class, which shadows the base
        // property of the same name.
        this.id = p_id;
        this.email = p_email;
        this.nombre = p_nombre;
        this.empgrupo_cod = p_empgrupo_cod;
        this.empgrupo_nom = p_empgrupo_nom;
        this.emp_cod = p_emp_cod;
        this.emp_nom = p_emp_nom;
        this.idiomas_cod = p_idiomas_cod;
        this.idiomas_des = p_idiomas_des;
        this.idioma = p_idioma;
        this.tip_user = p_tip_user;
        this.xxx_cod = p_xxx_cod;
    }

    #endregion

    #region Métodos estáticos

    /// <summary>
    /// Returns the concrete type, so xxx_cod can be read without a cast.
    /// </summary>
    public static UsuariosDameListaOkUsuarioAdministrador DeModeloDeCasoDeUso(
        Abstracciones.B2B.CasosDeUso.Usuarios.IUsuariosDameLista.UsuarioAdministrador p_valor
    ) {
        // A null argument gives null rather than an exception.
        if (p_valor != null) {
            // Named arguments let this call list tip_user and xxx_cod second, out of the
            // constructor's order, without mixing up values. The id is the Hash of the use-case Id
            // and the email is its ToString text.
            return new UsuariosDameListaOkUsuarioAdministrador(
                p_id: p_valor.Id.Hash,
                p_email: p_valor.Email.ToString(),

                p_tip_user: p_valor.Tip_user,
                p_xxx_cod: p_valor.Xxx_cod,

                p_nombre: p_valor.Nombre,
                p_empgrupo_cod: p_valor.Empgrupo_cod,
                p_empgrupo_nom: p_valor.Empgrupo_nom,
                p_emp_cod: p_valor.Emp_cod,
                p_emp_nom: p_valor.Emp_nom,
                p_idiomas_cod: p_valor.Idiomas_cod,
                p_idiomas_des: p_valor.Idiomas_des,
                p_idioma: p_valor.Idioma

            );
        }

        return null;
    }

    #endregion
}

/// <summary>
/// Datos del agente o cliente
/// </summary>
[DataContract(Name = "UsuariosDameListaOkUsuarioAgenteOCliente")]
public class UsuariosDameListaOkUsuarioAgenteOCliente : UsuariosDameListaOkUsuario
{
    public new string id { get; init; }

    public new string email { get; init; }

    public new string tip_user { get; init; }

    /// <summary>
    /// Nullable, so a missing value is sent as null, not as zero.
    /// </summary>
    public int? xxx_cod { get; init; }

    public new string nombre { get; init; }

    public new string empgrupo_cod { get; init; }

    public new string empgrupo_nom { get; init; }

    public new string emp_cod { get; init; }

    public new string emp_nom { get; init; }

    public new string idiomas_cod { get; init; }

    public new string idiomas_des { get; init; }

    public new string idioma { get; init; }

    #region Constructor

    /// <summary>
    /// Same Obsolete no-argument constructor as above, leaving all properties null.
    /// </summary>
    [Obsolete("Utiliza el construtor con argumentos.")]
    public UsuariosDameListaOkUsuarioAgenteOCliente() {}

    public UsuariosDameListaOkUsuarioAgenteOCliente(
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
        // Assigns in a different order than the parameters, but each of the twelve properties is
        // set once, so the order has no effect.
        this.id = p_id;
        this.email = p_email;
        this.tip_user = p_tip_user;
        this.empgrupo_cod = p_empgrupo_cod;
        this.empgrupo_nom = p_empgrupo_nom;
        this.emp_cod = p_emp_cod;
        this.emp_nom = p_emp_nom;
        this.idiomas_cod = p_idiomas_cod;
        this.idiomas_des = p_idiomas_des;
        this.idioma = p_idioma;
        this.xxx_cod = p_xxx_cod;
        this.nombre = p_nombre;
    }

    #endregion

    #region Métodos estáticos

    /// <summary>
    /// Same mapping as the administrator version, with xxx_cod passed as int?. A null argument
    /// returns null.
    /// </summary>
    public static UsuariosDameListaOkUsuarioAgenteOCliente DeModeloDeCasoDeUso(
        Abstracciones.B2B.CasosDeUso.Usuarios.IUsuariosDameLista.UsuarioAgenteOCliente p_valor
    ) {
        if (p_valor != null) {
            return new UsuariosDameListaOkUsuarioAgenteOCliente(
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
