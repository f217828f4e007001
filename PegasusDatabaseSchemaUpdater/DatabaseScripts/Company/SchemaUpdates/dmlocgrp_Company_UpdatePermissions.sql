-- Permissions of table [dmlocgrp]: the roles get no grants beyond their membership.
SELECT ''
