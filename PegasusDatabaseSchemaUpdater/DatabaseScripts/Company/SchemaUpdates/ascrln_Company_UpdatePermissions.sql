-- Permissions of table [ascrln]: the roles get no grants beyond their membership.
SELECT ''
