// Client functions that the controls' markup calls (image and text popups, quick selector popups).
var gPersist = false;   // true: the popup opened by a click stays until the pointer leaves it again
var gMouseX = 0, gMouseY = 0, gPopupTimer = null;

function SaveMousePosition(e) {
    e = e || window.event;
    gMouseX = e.pageX; gMouseY = e.pageY;
}

// Runs code (text) after delay ms, unless the pointer leaves first.
function delayRolloverPopup(code, delay) {
    clearTimeout(gPopupTimer);
    gPopupTimer = setTimeout(code, delay);
}

function detailRolloverPopupClose() {
    clearTimeout(gPopupTimer);
    if (gPersist) { gPersist = false; return; }
    var p = document.getElementById("detailRolloverPopup");
    if (p) p.style.display = "none";
}

// Shows the HTML a page method returned 20 pixels below and right of the pointer.
function PopupDisplayWindowCallBackWith20(html) {
    var p = document.getElementById("detailRolloverPopup");
    if (!p) {
        p = document.createElement("div");
        p.id = "detailRolloverPopup";
        p.className = "detailRolloverPopup";
        p.onmouseout = detailRolloverPopupClose;
        document.body.appendChild(p);
    }
    p.innerHTML = html;
    p.style.left = (gMouseX + 20) + "px";
    p.style.top = (gMouseY + 20) + "px";
    p.style.display = "block";
}

// Opens the page that chooses a value for the selector ctl.
function initializePopupPage(ctl, url, autoPostBack, e) {
    window.open(url, "QuickSelector", "width=640,height=520,resizable=1,scrollbars=1");
}

// Run in that page (the popup): selects value, shown as text, in the opener's selector whose client id is target
// (adding the item, and a hidden field with its text for the server, when the list lacks it), raises its change (an
// AutoPostBack selector posts back) and closes.
function setQuickSelectorValue(target, value, text) {
    var w = window.opener, s = w && !w.closed ? w.document.getElementById(target) : null;
    if (s) {
        var o = null;
        for (var i = 0; i < s.options.length; i++) if (s.options[i].value == value) o = s.options[i];
        if (!o) {
            o = w.document.createElement("option");
            o.value = value;
            o.text = text;
            s.appendChild(o);
            // the browser posts only the value: a hidden field named after the list and the value carries the text
            var h = w.document.createElement("input");
            h.type = "hidden";
            h.name = s.name + ".text." + value;
            h.value = text;
            s.form.appendChild(h);
        }
        s.value = value;
        var ev = w.document.createEvent("HTMLEvents");
        ev.initEvent("change", true, false);
        s.dispatchEvent(ev);
    }
    window.close();
}

// The page methods that the rollovers call (PageMethods.GetImage(..., callback)): each posts its arguments, named as
// the page's static [WebMethod] names them, as JSON to "<page>/<method>"; the site's script module runs the method,
// and the callback gets what it returned.
function callPageMethod(method, names, args) {
    var data = {}, callback = args[names.length];
    for (var i = 0; i < names.length; i++) data[names[i]] = args[i];
    var x = new XMLHttpRequest();
    x.open("POST", window.location.pathname + "/" + method, true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () {
        if (x.status == 200 && callback) callback(JSON.parse(x.responseText).d);
    };
    x.send(JSON.stringify(data));
}

var PageMethods = {
    GetImage: function () {
        callPageMethod("GetImage", ["key", "table", "record", "field", "title", "closeText", "persist", "height", "width", "scrollBars"], arguments);
    },
    GetRecordFieldValue: function () {
        callPageMethod("GetRecordFieldValue", ["key", "tableClassName", "record", "field", "displayField", "title", "closeText", "persist", "height", "width", "scrollBars"], arguments);
    }
};

// A many-to-many picker's tick box (checkBoxId) was clicked: its row's value ("row key;master key") goes, URL-encoded,
// into the comma-separated list of the hidden field addId when ticked, of removeId when unticked, and out of the other.
function AddRemoveValuesForMTM(checkBoxId, addId, removeId, value) {
    var v = encodeURIComponent(value);
    var add = document.getElementById(addId), remove = document.getElementById(removeId);
    function without(field) {
        return field.value.split(",").filter(function (x) { return x != "" && x != v; });
    }
    var a = without(add), r = without(remove);
    if (document.getElementById(checkBoxId).checked) a.push(v); else r.push(v);
    add.value = a.join(",");
    remove.value = r.join(",");
}
