// Stand-in for the Prototype Window Class (window.js with its "mac_os_x" theme), the outside script
// library the pages open their pop-ups with. Only the members the pages use:
//   new Window({ className, width, height, url, draggable, wiredDrag }), setCloseCallback(fn), showCenter().
// showCenter shows the url in a frame centred over the page; the user closes it with its x button,
// which first calls the close callback: as in the library, the window closes only if it returns true.
function Window(options) {
    this.options = options || {};
    this.closeCallback = null;
}

Window.prototype.setCloseCallback = function (callback) {
    this.closeCallback = callback;
};

Window.prototype.showCenter = function () {
    var self = this, width = this.options.width || 400, height = this.options.height || 300;
    this.overlay = document.createElement("div");
    this.overlay.style.cssText = "position:fixed;left:0;top:0;right:0;bottom:0;background:rgba(0,0,0,0.3);z-index:1000";
    this.frame = document.createElement("div");
    this.frame.className = this.options.className || "";
    this.frame.style.cssText = "position:fixed;left:50%;top:50%;z-index:1001;background:#eee;border:1px solid #888;width:" + width + "px;height:"
        + (height + 24) + "px;margin-left:" + (-width / 2) + "px;margin-top:" + (-(height + 24) / 2) + "px";
    var close = document.createElement("a");
    close.href = "#";
    close.title = "Close";
    close.innerHTML = "&times;";
    close.style.cssText = "float:right;padding:0 6px;font:bold 16px sans-serif;text-decoration:none;color:#333";
    close.onclick = function () { self.close(); return false; };
    var content = document.createElement("iframe");
    content.src = this.options.url;
    content.style.cssText = "display:block;border:0;width:" + width + "px;height:" + height + "px";
    this.frame.appendChild(close);
    this.frame.appendChild(document.createElement("br"));
    this.frame.appendChild(content);
    document.body.appendChild(this.overlay);
    document.body.appendChild(this.frame);
};

Window.prototype.close = function () {
    if (this.closeCallback && !this.closeCallback(this)) {
        return;
    }
    document.body.removeChild(this.frame);
    document.body.removeChild(this.overlay);
};
