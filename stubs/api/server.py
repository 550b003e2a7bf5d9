#!/usr/bin/env python3
"""Stand-in for the Ixtedex back office (the app's API server), for running and testing the app.

Answers every command of the app's protocol (one JSON POST per request, property names as in the
C# request and response classes) from the seed data file, and changes that data as the commands
imply. Each request is logged as one JSON line on standard output.
Usage: server.py --port 8443 --cert server.pem --key server.key [--seed seed.json]
"""
import argparse
import copy
import datetime
import json
import ssl
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DELIVERY, INVENTORY, INVENTORY_OTHERS = 0, 1, 9
EPOCH = datetime.datetime(1, 1, 1)


class BackOffice:
    def __init__(self, seed):
        self.data = copy.deepcopy(seed)
        self.received = []
        self.lock = threading.Lock()

    # --- helpers -----------------------------------------------------------------------------
    def product(self, product_id):
        return next((p for p in self.data["products"] if p["id"] == product_id), None)

    def product_by_barcode(self, barcode):
        codes = {barcode, barcode.lstrip("0"), "0" + barcode}
        return next((p for p in self.data["products"] if p["barcode"] in codes or p["barcode"].lstrip("0") in codes), None)

    def label(self, product_id):
        product = self.product(product_id)
        return product["label_en"] if product else ""

    @staticmethod
    def location(barcode):
        if not barcode:
            return None
        zone, aisle, box, depth, height = barcode[len("LOC-"):].split("%")
        return {"Zone": zone, "Allee": aisle, "Box": box, "Profondeur": depth, "Hauteur": height}

    @staticmethod
    def location_barcode(location):
        if not location:
            return None
        parts = [location.get(k) or "" for k in ("Zone", "Allee", "Box", "Profondeur", "Hauteur")]
        parts[4] = parts[4].replace("-", "")
        return "LOC-" + "%".join(parts)

    @staticmethod
    def binding(value, label, **fields):
        item = {"Value": value, "Label": label}
        item.update(fields)
        return item

    def voucher_json(self, voucher):
        return {"Id": 0, "IxtedexId": voucher["id"], "FollowUpNumber": voucher["follow_up"], "Number": voucher["number"],
                "NumberOfItems": voucher["items"], "DeliveryDate": voucher["date"] + "T00:00:00",
                "ToStoreId": voucher["to_store"], "TargetLabel": voucher.get("target_label"), "VoucherTypeId": voucher["type"]}

    def line_json(self, voucher, line):
        return {"Product": self.label(line["product"]), "BatchNumber": line["batch"], "Quantity": line["quantity"],
                "Location": self.location(line["location"]), "VoucherLineId": line["id"], "ProductId": line["product"],
                "VoucherId": voucher["id"]}

    def open_vouchers(self, kind, store):
        return [v for v in self.data["vouchers"] if v["kind"] == kind and v["to_store"] == store and not v.get("closed")]

    def add_stock(self, store, product, batch, quantity, location):
        for line in self.data["stock"]:
            if (line["store"], line["product"], line["batch"], line["location"]) == (store, product, batch, location):
                line["quantity"] += quantity
                return
        self.data["stock"].append({"store": store, "product": product, "batch": batch, "quantity": quantity, "location": location})

    # --- commands ------------------------------------------------------------------------------
    def list_store(self, r):
        return ok(Items=[self.binding(s["id"], s["name"], Order=s["company"]) for s in self.data["stores"]])

    def list_user(self, r):
        return ok(Items=[self.binding(u["id"], u["label"]) for u in self.data["users"] if str(u["store"]) == r.get("Info")])

    def list_supplier(self, r):
        return ok(Items=[self.binding(s["id"], s["label"]) for s in self.data["suppliers"]])

    def list_reason_for_return(self, r):
        return ok(Items=[self.binding(x["id"], x["label_en"], Reference=x["reference"], ValueString=x["label_fr"])
                         for x in self.data["reasons"]])

    def product_item(self, p):
        ticks = 0
        if p.get("best_before"):
            ticks = (datetime.datetime.fromisoformat(p["best_before"]) - EPOCH).days * 864000000000
        return self.binding(p["id"], p["label_en"], ValueString=p["label_fr"], FilePathEncrypt=p["barcode"],
                            Reference=p["reference"], Checked=p.get("stock_by_batch", False),
                            BatchNumber=p.get("batch"), DateTick=ticks, Order=p.get("variant", 0))

    def all_products(self, r):
        return ok(Items=[self.product_item(p) for p in self.data["products"]])

    def product_barcode(self, r):
        product = self.product_by_barcode(r.get("Info") or "")
        return ok(Items=[self.product_item(product)] if product else [])

    def inventory_count(self, r):
        return ok(Message=str(sum(1 for s in self.data["stock"] if str(s["store"]) == r.get("Info"))))

    def sendscan(self, r):
        self.received.append(r)
        closed = []
        for voucher in self.data["vouchers"]:
            if voucher["kind"] == "delivery" and voucher["follow_up"] in (r.get("DeliveryFollowUpNumbers") or []):
                voucher["closed"] = True
                closed.append(voucher["follow_up"])
        scans = r.get("ScannedItems") or []
        if any(s["ScanType"] in (INVENTORY, INVENTORY_OTHERS) for s in scans) and not r.get("IsTemporarySubmission"):
            store = r.get("FromStoreId")
            self.data["stock"] = [s for s in self.data["stock"] if s["store"] != store]
            for scan in scans:
                product = self.product(scan.get("ProductId")) or self.product_by_barcode(scan.get("BarCode") or "")
                self.add_stock(store, product["id"] if product else 0, scan.get("BarCode") or "", max(scan.get("Quantity") or 0, 1), None)
        return ok(Message="%d scan(s) received%s" % (len(scans), ", deliveries closed: %s" % closed if closed else ""))

    def getdelivery(self, r):
        search = (r.get("SearchDelivery") or "").lower()
        vouchers = [v for v in self.open_vouchers("delivery", r.get("InternalStoreId"))
                    if search in str(v["follow_up"]) or search in (v.get("target_label") or "").lower()]
        return ok(Items=[self.voucher_json(v) for v in vouchers])

    def deliveries_to_prepare(self, r):
        return ok(Items=[self.voucher_json(v) for v in self.open_vouchers("prepare", r.get("StoreId"))])

    def deliveries_to_store(self, r):
        return ok(Items=[self.voucher_json(v) for v in self.open_vouchers("store", r.get("StoreId"))])

    def details(self, ids):
        return ok(Items=[self.line_json(v, l) for v in self.data["vouchers"] if v["id"] in ids for l in v.get("lines", [])])

    def voucher_details(self, r):
        return self.details([r.get("VoucherId")])

    def vouchers_details(self, r):
        return self.details(r.get("VoucherIds") or [])

    def close(self, voucher_ids):
        for voucher in self.data["vouchers"]:
            if voucher["id"] in voucher_ids:
                voucher["closed"] = True

    def prepare_voucher(self, r):
        self.received.append(r)
        self.close([r.get("VoucherId")])
        return ok(Message="Voucher prepared")

    def store_vouchers(self, r):
        self.received.append(r)
        lines = r.get("VoucherLines") or []
        for line in lines:
            target = self.location_barcode(line.get("ValidatedLocation"))
            if target:
                self.add_stock(r.get("StoreId"), line["ProductId"], line.get("BatchNumber") or "", line["Quantity"], target)
        self.close({line["VoucherId"] for line in lines})
        return ok(Message="%d line(s) stored" % len(lines))

    def inventory_gun(self, r):
        self.received.append(r)
        store = r.get("StoreId")
        self.data["stock"] = [s for s in self.data["stock"] if s["store"] != store]
        for item in r.get("Items") or []:
            self.add_stock(store, item["ProductId"], item.get("BatchNumber") or "", item["Quantity"], None)
        return ok(Message="Inventory of %d line(s) recorded" % len(r.get("Items") or []))

    def handle_supplier_delivery(self, r):
        self.received.append(r)
        items = r.get("Items") or []
        if not items:
            return warning("Nothing was received")
        for item in items:
            self.add_stock(r.get("StoreId"), item["ProductId"], item.get("BatchNumber") or "", item["Quantity"], None)
        return ok(Message="%d line(s) received from supplier %s" % (len(items), r.get("SupplierId")))

    def items_at_location(self, r):
        at = [s for s in self.data["stock"] if s["store"] == r.get("StoreId") and s["location"] == r.get("FromLocationBarCode")]
        return ok(Items=[{"Product": self.label(s["product"]), "Batch": s["batch"], "Quantity": s["quantity"]} for s in at])

    def change_location(self, r):
        moved = [s for s in self.data["stock"] if s["store"] == r.get("StoreId") and s["location"] == r.get("FromLocationBarCode")]
        if not moved:
            return warning("Nothing is stored at " + str(r.get("FromLocationBarCode")))
        for s in moved:
            self.data["stock"].remove(s)
            self.add_stock(s["store"], s["product"], s["batch"], s["quantity"], r.get("ToLocationBarCode"))
        return ok(Message="%d line(s) moved" % len(moved))

    def handle(self, request):
        if request.get("Cmd") not in COMMANDS:
            return {"Status": "ERROR", "Message": "Unknown command %s" % request.get("Cmd")}
        with self.lock:
            return getattr(self, request["Cmd"])(request)


COMMANDS = ("list_store", "list_user", "list_supplier", "list_reason_for_return", "all_products", "product_barcode",
            "inventory_count", "sendscan", "getdelivery", "deliveries_to_prepare", "deliveries_to_store",
            "voucher_details", "vouchers_details", "prepare_voucher", "store_vouchers", "inventory_gun",
            "handle_supplier_delivery", "items_at_location", "change_location")


def ok(**fields):
    answer = {"Status": "OK", "Message": ""}
    answer.update(fields)
    return answer


def warning(message):
    return {"Status": "WARNING", "Message": message}


def make_handler(back_office):
    class Handler(BaseHTTPRequestHandler):
        def do_POST(self):
            body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
            try:
                request = json.loads(body.decode("utf-8-sig"))
                answer = back_office.handle(request)
            except (ValueError, KeyError, TypeError) as error:
                request, answer = None, {"Status": "ERROR", "Message": "Bad request: %s" % error}
            print(json.dumps({"time": datetime.datetime.now().isoformat(timespec="seconds"), "path": self.path,
                              "request": request, "status": answer["Status"], "message": answer.get("Message")}), flush=True)
            data = json.dumps(answer).encode("utf-8")
            self.send_response(200)
            self.send_header("Content-Type", "application/json; charset=utf-8")
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def log_message(self, *args):
            pass

    return Handler


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8443)
    parser.add_argument("--cert", required=True)
    parser.add_argument("--key", required=True)
    parser.add_argument("--seed", default=__file__.rsplit("/", 1)[0] + "/seed.json")
    args = parser.parse_args()
    with open(args.seed) as f:
        back_office = BackOffice(json.load(f))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), make_handler(back_office))
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(args.cert, args.key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print(json.dumps({"listening": args.port}), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
