/*
 * Album screens: a grid, a shared Edit view for create and edit, and delete. Posted forms go
 * through Save, which binds the "Album." fields, asks the service to save, and turns the errors it
 * returns into ModelState entries. Delete and successful saves redirect to Index.
 */
using System.Web.Mvc;
using Chinook.Core.Domain;
using Chinook.Core.Services;
using Chinook.Web.Models.Album;

namespace Chinook.Web.Controllers
{
    public class AlbumController : Controller
    {
        private readonly IAlbumGridViewModelBuilder _albumGridViewModelBuilder;
        private readonly IAlbumCreateEditViewModelBuilder _albumCreateEditViewModelBuilder;
        private readonly IAlbumService _albumService;

        /// <summary>
        /// Sets only the grid builder. The other actions need the three-argument constructor.
        /// </summary>
        public AlbumController(IAlbumGridViewModelBuilder albumGridViewModelBuilder)
        {
            _albumGridViewModelBuilder = albumGridViewModelBuilder;
        }

        public AlbumController(IAlbumGridViewModelBuilder albumGridViewModelBuilder,
            IAlbumCreateEditViewModelBuilder albumCreateEditViewModelBuilder,
            IAlbumService albumService)
            : this(albumGridViewModelBuilder)
        {
            _albumCreateEditViewModelBuilder = albumCreateEditViewModelBuilder;
            _albumService = albumService;
        }

        public ActionResult Index()
        {
            return View(_albumGridViewModelBuilder.Build());
        }

        public ActionResult Create()
        {
            // Create reuses the Edit view with a blank album.
            return View("Edit", _albumCreateEditViewModelBuilder.Build());
        }

        [HttpPost]
        public ActionResult Create(FormCollection form)
        {
            return Save(new Album(), form);
        }

        public ActionResult Edit(int id)
        {
            return View(_albumCreateEditViewModelBuilder.Create(_albumService.GetAlbum(id)));
        }

        [HttpPost]
        public ActionResult Edit(int id, FormCollection form)
        {
            // The stored album is loaded first, so binding overwrites only the posted fields.
            return Save(_albumService.GetAlbum(id), form);
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            _albumService.DeleteAlbum(_albumService.GetAlbum(id));
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Takes the posted "Album." fields into the album. When they pass Album's rules, the
        /// service saves it; each error it returns goes into ModelState under its key, and any
        /// error shows the form again.
        /// </summary>
        private ActionResult Save(Album album, FormCollection form)
        {
            // Binding fails on any conversion error or data-annotation rule, and then the service
            // is not called.
            if (TryUpdateModel(album, "Album", form))
            {
                foreach (var error in _albumService.SaveAlbum(album, "Album"))
                {
                    ModelState.AddModelError(error.Key, error.Message);
                }
                // The check runs after the service errors are added, so any of them keeps the user
                // on the form.
                if (ModelState.IsValid)
                {
                    return RedirectToAction("Index");
                }
            }
            // The form is rebuilt around the bound album, so the user sees what they typed.
            return View("Edit", _albumCreateEditViewModelBuilder.Create(album));
        }
    }
}
