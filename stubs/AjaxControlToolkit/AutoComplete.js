// Client behaviour of the AutoCompleteExtender stand-in: after a pause in typing, posts
// {prefixText, count} to the service method (script service, JSON) and lists the answer under the
// text box; clicking a suggestion puts it in the box.
function AutoCompleteBehavior(id, path, method, count, minLength, interval) {
    var box = document.getElementById(id);
    if (!box || box.autoCompleteList) {
        return;
    }
    var list = document.createElement('ul');
    list.style.cssText = 'position:absolute;z-index:1000;margin:0;padding:0;list-style:none;background:#fff;border:1px solid #888;display:none';
    document.body.appendChild(list);
    box.autoCompleteList = list;
    box.setAttribute('autocomplete', 'off');
    var timer = null;

    function hide() {
        list.style.display = 'none';
    }

    function show(items) {
        list.innerHTML = '';
        if (!items || !items.length) {
            hide();
            return;
        }
        for (var i = 0; i < items.length; i++) {
            var item = document.createElement('li');
            item.appendChild(document.createTextNode(items[i]));
            item.style.cssText = 'padding:1px 4px;cursor:pointer';
            item.onmousedown = function () {
                box.value = this.textContent;
                hide();
            };
            list.appendChild(item);
        }
        var r = box.getBoundingClientRect();
        list.style.left = (r.left + window.pageXOffset) + 'px';
        list.style.top = (r.bottom + window.pageYOffset) + 'px';
        list.style.minWidth = r.width + 'px';
        list.style.display = 'block';
    }

    function suggest() {
        var text = box.value;
        if (text.length < minLength) {
            hide();
            return;
        }
        var request = new XMLHttpRequest();
        request.open('POST', path + '/' + method, true);
        request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        request.onreadystatechange = function () {
            if (request.readyState == 4 && request.status == 200 && box.value == text) {
                var answer = JSON.parse(request.responseText);
                show(answer && answer.hasOwnProperty('d') ? answer.d : answer);
            }
        };
        request.send(JSON.stringify({ prefixText: text, count: count }));
    }

    box.addEventListener('keyup', function (e) {
        clearTimeout(timer);
        if (e.keyCode == 27) {
            hide();
            return;
        }
        timer = setTimeout(suggest, interval);
    });
    box.addEventListener('blur', function () {
        setTimeout(hide, 200);
    });
}
