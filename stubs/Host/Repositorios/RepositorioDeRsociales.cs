// Stand-in of the data layer: legal entities of each company group, with their addresses,
// contacts and payment conditions; town, province, country and payment method names are joined
// from their tables.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeRsociales(ContextoSPYROVA p_bd) : IRepositorioDeRsociales
{
    public IRepositorioDeRsociales.VerificacionRsocial VerificaRsocial(string p_rsocial_cod) =>
        p_bd.Tabla<Rsocial>("rsociales").Any(r => r.Rsocial_cod == p_rsocial_cod)
            ? IRepositorioDeRsociales.VerificacionRsocial.Ok
            : IRepositorioDeRsociales.VerificacionRsocial.NoExisteRsocial;

    public IEnumerable<IRepositorioDeRsociales.Rsocial> DameLista(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var direcciones = Direcciones().ToArray();
        var filas = p_bd.Tabla<Rsocial>("rsociales").Where(r => r.Empgrupo_cod == p_empgrupo_cod).Select(r =>
        {
            var d = direcciones.FirstOrDefault(d => d.Rsocial_cod == r.Rsocial_cod && d.Rsocdir_cod == r.Rsocdir_cod);
            return new IRepositorioDeRsociales.Rsocial(r.Rsocial_cod, r.Rsocial_nom, r.Nombre_registro, r.Web,
                d?.Rsocdir_cod, d?.Rsocdir_nom, d?.Dir, d?.Cod_postal, d?.Poblac_cod, d?.Poblac_nom, d?.Provi_cod, d?.Provi_nom,
                d?.Paises_cod, d?.Paises_nom, d?.Telefono, d?.Email);
        });
        return Consulta.Aplica(filas, p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<IRepositorioDeRsociales.CondicionRsocial> DameListaCondicion(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var formas = p_bd.Tabla<IRepositorioDeFormasDePago.FormaDePago>("formas_pago");
        return Consulta.Aplica(p_bd.Tabla<RsocialCondicion>("rsociales_condiciones")
            .Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Rsocial_cod == p_rsocial_cod)
            .Select(c => new IRepositorioDeRsociales.CondicionRsocial(c.Cod, c.Descrip, c.Fpago_cod, formas.FirstOrDefault(f => f.Cod == c.Fpago_cod)?.Descrip,
                c.Diapag1, c.Diapag2, c.Diapag3, c.Diapag4, c.Fin_mes_sn)), p_filtros, p_orden, p_pagina, p_elementos);
    }

    public IEnumerable<IRepositorioDeRsociales.Contacto> DameListaContactos(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<RsocialContacto>("rsociales_contactos").Where(c => c.Rsocial_cod == p_rsocial_cod)
            .Select(c => new IRepositorioDeRsociales.Contacto(c.Contactip_cod, c.Nombre, c.Telefono, c.Email)), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeRsociales.Direccion> DameListaDireccion(string p_empgrupo_cod, string p_rsocial_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(Direcciones().Where(d => d.Rsocial_cod == p_rsocial_cod)
            .Select(d => new IRepositorioDeRsociales.Direccion(d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal, d.Poblac_cod, d.Poblac_nom,
                d.Provi_cod, d.Provi_nom, d.Paises_cod, d.Paises_nom, d.Telefono, d.Email, d.Telefax)), p_filtros, p_orden, p_pagina, p_elementos);

    private record DireccionCompleta(string Rsocial_cod, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string? Poblac_nom, string Provi_cod, string? Provi_nom, string Paises_cod, string? Paises_nom,
        string? Telefono, string? Email, string? Telefax);

    /// <summary>Every address, with the names of its town, province and country.</summary>
    private IEnumerable<DireccionCompleta> Direcciones()
    {
        var paises = p_bd.Tabla<Pais>("paises");
        var provincias = p_bd.Tabla<Provincia>("provincias");
        var poblaciones = p_bd.Tabla<Poblacion>("poblaciones");
        return p_bd.Tabla<RsocialDireccion>("rsociales_direcciones").Select(d => new DireccionCompleta(d.Rsocial_cod, d.Rsocdir_cod, d.Rsocdir_nom, d.Dir, d.Cod_postal,
            d.Poblac_cod, poblaciones.FirstOrDefault(p => p.Paises_cod == d.Paises_cod && p.Provi_cod == d.Provi_cod && p.Poblac_cod == d.Poblac_cod)?.Poblac_nom,
            d.Provi_cod, provincias.FirstOrDefault(p => p.Paises_cod == d.Paises_cod && p.Provi_cod == d.Provi_cod)?.Provi_nom,
            d.Paises_cod, paises.FirstOrDefault(p => p.Paises_cod == d.Paises_cod)?.Paises_nom,
            d.Telefono, d.Email, d.Telefax));
    }
}
