// Stand-in of the data layer: the users of the web platform (table "usuarios", the one the sign-in
// stand-in reads), with their company and language names; JSON patches are applied to the stored
// row with the module's own JSON Patch extension.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Modulo.B2B.CasosDeUso;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeUsuarios(ContextoSPYROVA p_bd) : IRepositorioDeUsuarios
{
    private static readonly string[] Perfiles = ["AD", "A", "C", "P", "S"];

    /// <summary>The fields of their own record that users may change (PATCH /yo).</summary>
    private static readonly string[] CamposDeYo = ["nombre", "idiomas_cod", "empgrupo_cod", "emp_cod"];

    /// <summary>The language of a new user when its company sells in none.</summary>
    private const string IdiomaPredeterminado = "ES";

    private List<Usuario> Usuarios => p_bd.Tabla<Usuario>("usuarios");

    private List<Empresa> Empresas => p_bd.Tabla<Empresa>("empresas");

    private List<IRepositorioDeIdiomas.Idioma> Idiomas => p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas");

    public ListadoPaginado<IRepositorioDeUsuarios.Usuario> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var (empresas, idiomas) = (Empresas, Idiomas);
        return Consulta.Pagina(Usuarios.Select(u => Modelo(u, empresas, idiomas)).ToArray(), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IRepositorioDeUsuarios.Usuario? DameUsuario(string p_email) =>
        Fila(p_email) is { } fila ? Modelo(fila, Empresas, Idiomas) : null;

    public IEnumerable<IRepositorioDeUsuarios.Usuario> DameListaUsuariosXCliente(string p_tip_user, int p_ggclipr_cod)
    {
        var (empresas, idiomas) = (Empresas, Idiomas);
        return Usuarios.Where(u => u.Tip_user == p_tip_user && u.Xxx_cod == p_ggclipr_cod.ToString())
            .Select(u => Modelo(u, empresas, idiomas)).ToArray();
    }

    public void CreaUsuario(string p_email, string p_aplicacion, string p_empgrupo_cod, string p_emp_cod, string p_tip_user, int? p_xxx_cod, string? p_usrnom_cod)
    {
        if (Fila(p_email) is not null)
            throw new ParametrosIncorrectosException($"Ya existe un usuario con el e-mail {p_email}");
        var empresa = Empresas.FirstOrDefault(e => e.Empgrupo_cod == p_empgrupo_cod && e.Emp_cod == p_emp_cod)
            ?? throw new ParametrosIncorrectosException($"No existe la empresa {p_emp_cod} del grupo {p_empgrupo_cod}");
        // The name of an administrator is its ERP user's; the others take their e-mail until it
        // is changed (the agents, customers and suppliers tables are not read here).
        var nombre = p_email.Trim();
        if (p_tip_user == "AD")
            nombre = p_bd.Tabla<IRepositorioDeUsuariosDalrazo.UsuarioDalrazo>("usuarios_dalrazo").FirstOrDefault(u => u.Cod == p_usrnom_cod)?.Nombre
                ?? throw new ParametrosIncorrectosException($"No existe el usuario del ERP {p_usrnom_cod}");
        else if (p_xxx_cod is null)
            throw new ParametrosIncorrectosException("Falta el código del agente, cliente o proveedor");
        var idioma = empresa.Culturas.Select(c => c.Split('-')[0].ToUpperInvariant()).FirstOrDefault(c => Idiomas.Any(i => i.Cod == c)) ?? IdiomaPredeterminado;
        Usuarios.Add(new Usuario
        {
            Email = p_email.Trim(),
            Tip_user = p_tip_user,
            Nombre = nombre,
            Usrnom_cod = p_usrnom_cod,
            Xxx_cod = p_xxx_cod?.ToString(),
            Empgrupo_cod = p_empgrupo_cod,
            Emp_cod = p_emp_cod,
            Idiomas_cod = idioma,
        });
    }

    public void ActualizaUsuario(string p_email, string p_aplicacion, JsonPatchOperacion[] p_operaciones) =>
        Actualiza(p_email, p_operaciones);

    public void ActualizaYo(string p_email, string p_aplicacion, JsonPatchOperacion[] p_operaciones)
    {
        var ajenas = p_operaciones.SelectMany(o => new[] { o.Path, o.From })
            .Where(r => r is not null && !CamposDeYo.Contains(new RutaJson(r).Segmentos.FirstOrDefault()?.ToString(), StringComparer.OrdinalIgnoreCase));
        if (ajenas.Any())
            throw new NoPermitidoException($"No puede cambiar {string.Join(", ", ajenas)} de su propio usuario");
        Actualiza(p_email, p_operaciones);
    }

    public void BorraUsuario(string p_email, string p_aplicacion) =>
        Usuarios.Remove(Fila(p_email) ?? throw new NoExisteException($"No existe el usuario {p_email}"));

    private Usuario? Fila(string p_email) =>
        Usuarios.FirstOrDefault(u => string.Equals(u.Email, p_email?.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>Applies the patch to a copy of the stored row; the result must still be a valid user of the
    /// same e-mail, of a company and language that exist.</summary>
    private void Actualiza(string p_email, JsonPatchOperacion[] p_operaciones)
    {
        var fila = Fila(p_email) ?? throw new NoExisteException($"No existe el usuario {p_email}");
        Usuario nueva;
        try
        {
            nueva = p_operaciones.Aplica(fila with { });
        }
        catch (Exception e) when (e is InvalidOperationException or InvalidCastException or FormatException or ArgumentException)
        {
            throw new ParametrosIncorrectosException($"No se puede aplicar el JSON patch: {e.Message}");
        }
        if (nueva is null || !string.Equals(nueva.Email, fila.Email, StringComparison.OrdinalIgnoreCase))
            throw new ParametrosIncorrectosException("No se puede cambiar el e-mail de un usuario");
        if (!Perfiles.Contains(nueva.Tip_user))
            throw new ParametrosIncorrectosException($"{nueva.Tip_user} no es un perfil de usuario válido");
        if (!Empresas.Any(e => e.Empgrupo_cod == nueva.Empgrupo_cod && e.Emp_cod == nueva.Emp_cod))
            throw new ParametrosIncorrectosException($"No existe la empresa {nueva.Emp_cod} del grupo {nueva.Empgrupo_cod}");
        if (!Idiomas.Any(i => i.Cod == nueva.Idiomas_cod))
            throw new ParametrosIncorrectosException($"No existe el idioma {nueva.Idiomas_cod}");
        Usuarios[Usuarios.IndexOf(fila)] = nueva;
    }

    private static IRepositorioDeUsuarios.Usuario Modelo(Usuario p_fila, List<Empresa> p_empresas, List<IRepositorioDeIdiomas.Idioma> p_idiomas)
    {
        var empresa = p_empresas.FirstOrDefault(e => e.Empgrupo_cod == p_fila.Empgrupo_cod && e.Emp_cod == p_fila.Emp_cod);
        return new IRepositorioDeUsuarios.Usuario(
            p_fila.Email, p_fila.Tip_user, p_fila.Nombre,
            p_fila.Empgrupo_cod, empresa?.Empgrupo_nom, p_fila.Emp_cod, empresa?.Emp_nom,
            p_fila.Idiomas_cod, p_idiomas.FirstOrDefault(i => i.Cod == p_fila.Idiomas_cod)?.Descrip,
            // The culture of its company in the user's language (the language code is ISO 639-1 in
            // capitals), else the language code itself.
            empresa?.Culturas.FirstOrDefault(c => c.StartsWith(p_fila.Idiomas_cod + "-", StringComparison.OrdinalIgnoreCase)) ?? p_fila.Idiomas_cod?.ToLowerInvariant(),
            int.TryParse(p_fila.Xxx_cod, out var codigo) ? codigo : null,
            p_fila.Usrnom_cod);
    }
}
