-- Permissions of table [ztax]: the roles get no grants beyond their membership.
SELECT ''
