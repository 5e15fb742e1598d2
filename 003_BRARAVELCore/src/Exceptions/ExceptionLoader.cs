/*
 * Builds the exception config store, and a default cacher preloaded with the store's exceptions,
 * when the loader is constructed. Load then registers both in ObjectFactory and returns the
 * loader. ExceptionWrapper resolves the cacher into a static field, so Load has to run before that
 * class is first used.
 */
using BRARAVEL.Api;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Common.Exceptions.Config;

namespace BRARAVEL.Core.Exceptions;

public class ExceptionLoader : Loader
{
    private readonly ExceptionCacher exceptionCacher;
    private readonly ExceptionConfigStore exceptionConfigStore;

    public override string Name => "[Core-Exception] 异常处理加载器";

    public ExceptionLoader()
    {
        exceptionConfigStore = new ExceptionConfigStoreImpl();
        exceptionCacher = new ExceptionCacherDefault
        {
            Exceptions = exceptionConfigStore.QueryExceptions()
        };
    }

    public override Loader Load()
    {
        ObjectFactory.Register<ExceptionConfigStore>(exceptionConfigStore);
        ObjectFactory.Register<ExceptionCacher>(exceptionCacher);

        return this;
    }
}
