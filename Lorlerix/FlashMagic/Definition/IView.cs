/*
 * Contract for views: each exposes an IModel and accepts one through AttachToModel.
 */
namespace Lorlerix.FlashMagic.Definition
{
    public interface IView 
    {
		IModel Model
		{
            get;
		}
        /// <param name="model"></param>
		void AttachToModel(IModel model);       
		
    }
}
