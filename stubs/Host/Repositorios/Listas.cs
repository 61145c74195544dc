// Stand-in of the data layer: repositories of the plain lookup lists, over the in-memory database.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeIdiomas(ContextoSPYROVA p_bd) : IRepositorioDeIdiomas
{
    public IEnumerable<IRepositorioDeIdiomas.Idioma> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas"), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeMonedas(ContextoSPYROVA p_bd) : IRepositorioDeMonedas
{
    public IEnumerable<IRepositorioDeMonedas.Moneda> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas"), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeFormasDePago(ContextoSPYROVA p_bd) : IRepositorioDeFormasDePago
{
    public IEnumerable<IRepositorioDeFormasDePago.FormaDePago> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<IRepositorioDeFormasDePago.FormaDePago>("formas_pago"), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeTiposContacto(ContextoSPYROVA p_bd) : IRepositorioDeTiposContacto
{
    public IEnumerable<IRepositorioDeTiposContacto.TipoContacto> DameLista(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<IRepositorioDeTiposContacto.TipoContacto>("tipos_contacto"), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeUsuariosDalrazo(ContextoSPYROVA p_bd) : IRepositorioDeUsuariosDalrazo
{
    public IEnumerable<IRepositorioDeUsuariosDalrazo.UsuarioDalrazo> DameListaUsuariosDalrazo(Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<IRepositorioDeUsuariosDalrazo.UsuarioDalrazo>("usuarios_dalrazo"), p_filtros, p_orden, p_pagina, p_elementos);
}

public class RepositorioDeMotivosDeRechazo(ContextoSPYROVA p_bd) : IRepositorioDeMotivosDeRechazo
{
    private record Fila(string Empgrupo_cod, string Emp_cod, string Cod, string Descrip);

    public IEnumerable<IRepositorioDeMotivosDeRechazo.Motivo> DameLista(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<Fila>("motivos_rechazo").Where(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod)
            .Select(f => new IRepositorioDeMotivosDeRechazo.Motivo(f.Cod, f.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}
