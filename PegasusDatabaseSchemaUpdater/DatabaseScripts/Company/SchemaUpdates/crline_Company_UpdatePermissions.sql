-- Permissions of table [crline]: the roles get no grants beyond their membership.
SELECT ''
